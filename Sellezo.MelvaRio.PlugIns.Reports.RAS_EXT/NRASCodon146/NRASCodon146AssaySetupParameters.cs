/*
 * Holds the NRAS codon 146 assay parameters as application-scoped settings, read through one
 * lazily created instance. The plain texts and the two signal-subtraction lists come from the
 * settings store, each falling back to its declared default. On every access, each per-mutation
 * table builds a default dictionary keyed by the ids 1461, 1462 and 1463. It then hands those
 * defaults and a section under applicationSettings/RAS_EXT to DefaultDictionaryHandler, and any
 * exception returns the defaults. The same ids key every table, which is how a result's mutation
 * id finds its allele and its LOD.
 */
using System;
using System.Threading;
using System.Collections;
using System.Configuration;
using System.Collections.Generic;

using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon146
{
    /// <summary>
    /// Groups these settings under NRASCodon146AssaySetup for the local-file provider. Because they
    /// are application-scoped, each property has a getter only.
    /// </summary>
    [SettingsGroupName("NRASCodon146AssaySetup")]
    [SettingsProvider(typeof(LocalFileSettingsProvider))]
    public class NRASCodon146AssaySetupParameters : ApplicationSettingsBase
    {
        /// <summary>
        /// Lock object that guards the one-time creation of _value.
        /// </summary>
        private static object _syncObject = new object();
        private static NRASCodon146AssaySetupParameters _value;

        public static NRASCodon146AssaySetupParameters Value
        {
		    get
		    {
				// Tested without the lock so that reads take no lock once the instance exists.
				if (_value == null)
				{
					// Enter is paired with Exit in the finally block, so the lock is released even
					// if the constructor throws.
					Monitor.Enter(_syncObject);
					try
					{
						// Tested again inside the lock, so a thread that waited while another
						// thread created the instance finds it set and builds none.
						if (_value == null)
							_value = new NRASCodon146AssaySetupParameters();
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
        /// Each text setting returns the configured string, or this default when the configuration
        /// has no entry.
        /// </summary>
        [DefaultSettingValue(@"NRASCodon146")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string ProductName 
        { get { return ((string)this["ProductName"]); } }

        [DefaultSettingValue(@"971590")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string CatalogNumber
        { get { return ((string)this["CatalogNumber"]); } }

        [DefaultSettingValue(@"NRAS Codon 146")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string Name
        { get { return ((string)this["Name"]); } }

        [DefaultSettingValue(@"Analysis of Mutations in Codon 146 of NRAS")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string Description
        { get { return ((string)this["Description"]); } }

        /// <summary>
        /// The sequences to analyze below differ from this one in a single base. For example, 1461
        /// replaces the G at the fifth character with V, the degenerate code covering G, A and C.
        /// </summary>
        [DefaultSettingValue("CTCAGCCAAGA")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string WildType
        { get { return ((string)this["WildType"]); } }

        /// <summary>
        /// Defaults to 1461, one of the mutation ids used as keys in the tables below.
        /// </summary>
        [DefaultSettingValue("1461")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string StandardS2A
        { get { return ((string)this["StandardS2A"]); } }

        /// <summary>
        /// Twelve dispensations by default, as many as the default signal-subtraction lists hold
        /// values.
        /// </summary>
        [DefaultSettingValue("GCTCAGCTGAGC")]
        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public string DispensationOrder
        { get { return ((string)this["DispensationOrder"]); } }

        public Dictionary<string, string> CodonChanges
        {
            get
            {
                // The defaults are built anew on each get. Each codon change agrees with the id's
                // wild-type and mutant alleles; for example, 1463 is 437C>T, with C in WildTypes
                // and T in Mutations.
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("1461", @"436G>A");
                defaultDictionary.Add("1462", @"436G>C");
                defaultDictionary.Add("1463", @"437C>T");

                // A section of another type fails the IDictionary cast and lands in the catch, as
                // does any other exception from reading or merging, so the defaults are returned.
                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/CodonChangesNRASCodon146");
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
                // Default protein-level names for the same three ids, which a configuration
                // section can override.
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("1461", @"A146T");
                defaultDictionary.Add("1462", @"A146P");
                defaultDictionary.Add("1463", @"A146V");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/AminoAcidSubstitutionsNRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        public Dictionary<string, LOD> LOD
        {
            get
            {
                // Values are fractions. Since none carries a description, LOD.Description renders
                // 0.066 as "6.6 % units". Merging goes through GetLodValues rather than
                // GetConfigValues.
                Dictionary<string, LOD> defaultDictionary = new Dictionary<string, LOD>();
                // No LOD figures are known for NRAS codon 146: these are KRAS codon 146's for the same substitutions.
                defaultDictionary.Add("1461", new LOD(0.066M));
                defaultDictionary.Add("1462", new LOD(0.048M));
                defaultDictionary.Add("1463", new LOD(0.051M));

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/LODNRASCodon146");
                    return DefaultDictionaryHandler.GetLodValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        /// <summary>
        /// The default is an XML-serialized List&lt;double&gt; of twelve zeros, which the settings
        /// base deserializes into the list returned below.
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

        public Dictionary<string, string> MutationsAndSequencesToAnalyze
        {
            get
            {
                // Each sequence to analyze is the wild type with one degenerate base. 1461 and
                // 1462 share CTCAVCCAAGA, while 1463's CTCAGBCAAGA puts B (covering C, G and T) at
                // the sixth character, where the wild type has C.
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("1461", "CTCAVCCAAGA");
                defaultDictionary.Add("1462", "CTCAVCCAAGA");
                defaultDictionary.Add("1463", "CTCAGBCAAGA");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/S2ANRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        public Dictionary<string, int> PolyIndexes
        {
            get
            {
                // All three ids default to poly index 0, and each of their default sequences to
                // analyze has one degenerate base. These are merged through GetPolyIndexes because
                // the values are integers.
                Dictionary<string, int> defaultDictionary = new Dictionary<string, int>();
                defaultDictionary.Add("1461", 0);
                defaultDictionary.Add("1462", 0);
                defaultDictionary.Add("1463", 0);

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/PolyIndexesNRASCodon146");
                    return DefaultDictionaryHandler.GetPolyIndexes(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        public Dictionary<string, string> Mutations
        {
            get
            {
                // The mutant allele for each id, used to pick that allele's frequency from a
                // result. Paired with WildTypes, this gives G>A, G>C and C>T.
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("1461", "A");
                defaultDictionary.Add("1462", "C");
                defaultDictionary.Add("1463", "T");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/MutationsNRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        public Dictionary<string, string> WildTypes
        {
            get
            {
                // The wild-type allele at each id's site: 1461 and 1462 share G, and 1463 has C.
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("1461", "G");
                defaultDictionary.Add("1462", "G");
                defaultDictionary.Add("1463", "C");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/WildTypesNRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        /// <summary>
        /// Same twelve-zero default as NonspecificSignalSubtraction; the assay setup copies this
        /// list into an array.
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

        public Dictionary<string, string> FullPatternSequencesToAnalyze
        {
            get
            {
                // Each full-pattern sequence writes the wild-type codon and the mutant codon in
                // parentheses, separated by a slash. For example, 1462 is CTC(AGC)/(ACC)CAAGA,
                // whose two codons match its FullPatternWildTypes and FullPatternMutations
                // entries.
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("1461", "CTC(AGC)/(AAC)CAAGA");
                defaultDictionary.Add("1462", "CTC(AGC)/(ACC)CAAGA");
                defaultDictionary.Add("1463", "CTC(AGC)/(AGT)CAAGA");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullS2ANRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        public Dictionary<string, string> FullPatternMutations
        {
            get
            {
                // The mutant codons are the wild-type AGC with each id's single base changed,
                // giving AAC, ACC and AGT.
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("1461", "AAC");
                defaultDictionary.Add("1462", "ACC");
                defaultDictionary.Add("1463", "AGT");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternMutationsNRASCodon146");
                    return DefaultDictionaryHandler.GetConfigValues(defaultDictionary, dictionary);
                }
                catch
                {
                    return defaultDictionary;
                }
            }
        }

        public Dictionary<string, string> FullPatternWildTypes
        {
            get
            {
                // All three ids share the wild-type codon AGC, which is the fourth to sixth
                // characters of WildType.
                Dictionary<string, string> defaultDictionary = new Dictionary<string, string>();
                defaultDictionary.Add("1461", "AGC");
                defaultDictionary.Add("1462", "AGC");
                defaultDictionary.Add("1463", "AGC");

                try
                {
                    IDictionary dictionary = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternWildTypesNRASCodon146");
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
