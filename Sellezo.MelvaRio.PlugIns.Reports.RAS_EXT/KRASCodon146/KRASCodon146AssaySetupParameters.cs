/*
 * Holds the configurable values for one assay, each with a built-in default, and serves them
 * through a single lazily created instance. The scalar settings are application-scoped, read-only
 * properties backed by ApplicationSettingsBase and the local configuration file. The dictionary
 * settings instead build a default map keyed by the same three identifiers, then try to overlay a
 * named applicationSettings/RAS_EXT section through DefaultDictionaryHandler. Any exception during
 * that overlay makes the getter return the defaults. No dictionary result is cached, so each
 * property read rebuilds it.
 */
using System;
using System.Threading;
using System.Collections;
using System.Configuration;
using System.Collections.Generic;

using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon146
{
    [SettingsGroupName("KRASCodon146AssaySetup")]
    [SettingsProvider(typeof(LocalFileSettingsProvider))]
    public class KRASCodon146AssaySetupParameters : ApplicationSettingsBase
    {
        /// <summary>
        /// Lock object guarding creation of _value; it is private, so only the Value getter
        /// contends on it.
        /// </summary>
        private static object _syncObject = new object();
        private static KRASCodon146AssaySetupParameters _value;

        /// <summary>
        /// Creation is double-checked. The outer test skips the lock once the instance exists, and
        /// the inner test stops a thread that was waiting on the lock from building a second
        /// instance. The finally block releases the monitor even if the constructor throws; _value
        /// then stays null, so the next read tries again.
        /// </summary>
        public static KRASCodon146AssaySetupParameters Value
        {
		    get
		    {
				if (_value == null)
				{
					Monitor.Enter(_syncObject);
					try
					{
						if (_value == null)
							_value = new KRASCodon146AssaySetupParameters();
					}
					finally
					{
						Monitor.Exit(_syncObject);
					}
				}
				return _value;
			}
        }

        /// <summary>
        /// Application-scoped settings have only getters here, so their values come from the
        /// configuration file or, if absent there, from the DefaultSettingValue text.
        /// </summary>
        [DefaultSettingValue(@"KRASCodon146")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string ProductName 
        { get { return ((string)this["ProductName"]); } }

        [DefaultSettingValue(@"971590")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string CatalogNumber
        { get { return ((string)this["CatalogNumber"]); } }

        [DefaultSettingValue(@"KRAS Codon 146")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string Name
        { get { return ((string)this["Name"]); } }

        [DefaultSettingValue(@"Analysis of Mutations in Codon 146 of KRAS")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string Description
        { get { return ((string)this["Description"]); } }

        [DefaultSettingValue("ATCAGCAAAGA")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string WildType
        { get { return ((string)this["WildType"]); } }

        /// <summary>
        /// The default, 19900, is also one of the three keys used by every dictionary below.
        /// </summary>
        [DefaultSettingValue("19900")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string StandardS2A
        { get { return ((string)this["StandardS2A"]); } }

        /// <summary>
        /// The default order has 12 characters, matching the 12 entries in each default
        /// signal-subtraction list.
        /// </summary>
        [DefaultSettingValue("GATCAGCTGAGC")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string DispensationOrder
        { get { return ((string)this["DispensationOrder"]); } }

        /// <summary>
        /// Each entry lines up with the same key in WildTypes and Mutations. For 19900, 437C&gt;T
        /// holds wild type C and mutation T; 19404 gives G to A, and 19905 gives G to C.
        /// </summary>
        public Dictionary<string, string> CodonChanges
        {
            get
            {
                // The defaults are built first on every read, so they are available both for
                // merging and for returning if reading the configuration fails.
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("19900", @"437C>T");
                defaultDictionary.Add("19404", @"436G>A");
                defaultDictionary.Add("19905", @"436G>C");

                try
                {
                    // The section may hold overrides; the bare catch below turns any failure here
                    // or in the merge into a plain return of the defaults.
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/CodonChangesKRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        public Dictionary<string, string> AminoAcidSubstitutions
        {
            get
            {
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("19900", @"A146V");
                defaultDictionary.Add("19404", @"A146T");
                defaultDictionary.Add("19905", @"A146P");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/AminoAcidSubstitutionsKRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        /// <summary>
        /// These are decimal thresholds per key. An overriding section is merged by GetLodValues
        /// rather than GetConfigValues because the values are LOD objects, not strings.
        /// </summary>
        public Dictionary<string, LOD> LOD
        {
            get
            {
                Dictionary<string, LOD> defaultDictionary = new Dictionary<string, LOD>();
                defaultDictionary.Add("19900", new LOD(0.051M));
                defaultDictionary.Add("19404", new LOD(0.066M));
                defaultDictionary.Add("19905", new LOD(0.048M));

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/LODKRASCodon146");
                    return DefaultDictionaryHandler.GetLodValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        /// <summary>
        /// Stored as an XML-serialized list of doubles; the default deserializes to 12 entries of
        /// 0.0.
        /// </summary>
        [DefaultSettingValue(@"<ArrayOfDouble xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double></ArrayOfDouble>")]
        [ApplicationScopedSetting]
        public List<double> NonspecificSignalSubtraction
        {  
            get 
            { 
                return ((List<double>)(this["NonspecificSignalSubtraction"]));
            }
        }

        /// <summary>
        /// Each default pattern is 11 characters, like WildType, and differs from it at one
        /// position: index 5 for 19900, and index 4 for 19404 and 19905, which share the same
        /// pattern.
        /// </summary>
        public Dictionary<string, string> MutationsAndSequencesToAnalyze
        {
            get
            {
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("19900", "ATCAGBAAAGA");
                defaultDictionary.Add("19404", "ATCAVCAAAGA");
                defaultDictionary.Add("19905", "ATCAVCAAAGA");

                try
                {
                    // This section and the one read by FullPatternSequencesToAnalyze are named
                    // after S2A rather than after their property, unlike the other sections.
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/S2AKRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        /// <summary>
        /// All three keys default to 0. Overrides go through GetPolyIndexes because the values are
        /// integers.
        /// </summary>
        public Dictionary<string, int> PolyIndexes
        {
            get
            {
                Dictionary<string, int> defaultDictionary = new Dictionary<string, int>();
                defaultDictionary.Add("19900", 0);
                defaultDictionary.Add("19404", 0);
                defaultDictionary.Add("19905", 0);

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/PolyIndexesKRASCodon146");
                    return DefaultDictionaryHandler.GetPolyIndexes(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        /// <summary>
        /// For each key, the base here is the one after the '&gt;' in the matching CodonChanges
        /// entry.
        /// </summary>
        public Dictionary<string, string> Mutations
        {
            get
            {
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("19900", "T");
                defaultDictionary.Add("19404", "A");
                defaultDictionary.Add("19905", "C");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/MutationsKRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        /// <summary>
        /// For each key, the base here is the one before the '&gt;' in the matching CodonChanges
        /// entry.
        /// </summary>
        public Dictionary<string, string> WildTypes
        {
            get
            {
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("19900", "C");
                defaultDictionary.Add("19404", "G");
                defaultDictionary.Add("19905", "G");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/WildTypesKRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        /// <summary>
        /// Same default as NonspecificSignalSubtraction; this is the list the assay-setup class
        /// copies into an array.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue(@"<ArrayOfDouble xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double></ArrayOfDouble>")]
        public List<double> FullPatternNonspecificSignalSubtraction
        {
            get 
			{ 
			    return ((List<double>)(this["FullPatternNonspecificSignalSubtraction"]));
            }
        }

        /// <summary>
        /// Each default places the codon between shared flanks, written as wild type / mutant. The
        /// two triplets equal the FullPatternWildTypes and FullPatternMutations values for the same
        /// key; for example, 19404 gives (AGC)/(AAC).
        /// </summary>
        public Dictionary<string, string> FullPatternSequencesToAnalyze
        {
            get
            {
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("19900", "ATC(AGC)/(AGT)AAAGA");
                defaultDictionary.Add("19404", "ATC(AGC)/(AAC)AAAGA");
                defaultDictionary.Add("19905", "ATC(AGC)/(ACC)AAAGA");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullS2AKRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        /// <summary>
        /// Each default mutant triplet differs from AGC at one position: AGT at index 2, and AAC
        /// and ACC at index 1.
        /// </summary>
        public Dictionary<string, string> FullPatternMutations
        {
            get
            {
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("19900", "AGT");
                defaultDictionary.Add("19404", "AAC");
                defaultDictionary.Add("19905", "ACC");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternMutationsKRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        /// <summary>
        /// All three keys share the wild-type triplet AGC.
        /// </summary>
        public Dictionary<string, string> FullPatternWildTypes
        {
            get
            {
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("19900", "AGC");
                defaultDictionary.Add("19404", "AGC");
                defaultDictionary.Add("19905", "AGC");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternWildTypesKRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }
    }
}
