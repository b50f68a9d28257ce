/*
 * Describes one assay to a reporting plug-in: NRASCodon59AssaySetup fills in the RAS_EXT base
 * class with values read through the static NRASCodon59AssaySetupParameters.Value singleton on
 * every access. Scalar values such as names, the wild-type sequence and the dispensation order are
 * application-scoped settings. Their defaults come from attributes, and the application's
 * configuration file can replace them. The per-variant maps are not settings: each getter builds a
 * default dictionary, tries to read a matching section under applicationSettings/RAS_EXT, and
 * hands both to DefaultDictionaryHandler. Every default map uses the same two keys, "578" and
 * "5781", and StandardS2A defaults to one of them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using System.Drawing;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon59
{
    /// <summary>
    /// Only the sort property, the picture and the two peak maps are fixed here; every other
    /// override forwards to the settings singleton, so changes to default values belong in
    /// NRASCodon59AssaySetupParameters rather than in this class.
    /// </summary>
    public class NRASCodon59AssaySetup : RAS_EXTAssaySetup
    {
        public override ResultSortProperty ResultSortProperty
        {
            // Results of this assay are ordered by PATTERN, a constant that no configuration can
            // change.
            get { return ResultSortProperty.PATTERN; }
        }

        public override Bitmap AssayPicture
        {
            get { return Properties.Resources.NRAS59; }
        }

        public override string ProductName
        {
            // The first read of Value creates the settings object, and later reads reuse it, so
            // all forwarding getters see the same instance.
            get { return NRASCodon59AssaySetupParameters.Value.ProductName; }
        }

        public override string CatalogNumber
        {
            get { return NRASCodon59AssaySetupParameters.Value.CatalogNumber; }
        }

        public override string Name
        {
            get { return NRASCodon59AssaySetupParameters.Value.Name; }
        }

        public override string Description
        {
            get { return NRASCodon59AssaySetupParameters.Value.Description; }
        }

        public override string WildType
        {
            get { return NRASCodon59AssaySetupParameters.Value.WildType; }
        }

        public override string StandardS2A
        {
            get { return NRASCodon59AssaySetupParameters.Value.StandardS2A; }
        }

        public override Dictionary<string, LOD> LimitOfDetection
        {
            get { return NRASCodon59AssaySetupParameters.Value.LOD; }
        }

        //Standard

        public override string DispensationOrder
        {
            get { return NRASCodon59AssaySetupParameters.Value.DispensationOrder; }
        }

        /// <summary>
        /// This assay defines no normalization or quality peak maps; both getters return null, not
        /// an empty dictionary.
        /// </summary>
        public override Dictionary<string, bool[]> NormalizationPeaks
        {
            get { return null; }
        }

        public override Dictionary<string, bool[]> QualityPeaks
        {
            get { return null; }
        }

        public override Dictionary<string, string> FullPatternSequencesToAnalyze
        {
            get { return NRASCodon59AssaySetupParameters.Value.FullPatternSequencesToAnalyze; }
        }

        public override Dictionary<string, string> FullPatternMutations
        {
            get { return NRASCodon59AssaySetupParameters.Value.FullPatternMutations; }
        }

        public override Dictionary<string, string> FullPatternWildTypes
        {
            get { return NRASCodon59AssaySetupParameters.Value.FullPatternWildTypes; }
        }
        public override Dictionary<string, string> MutationsAndSequencesToAnalyze
        {
            get { return NRASCodon59AssaySetupParameters.Value.MutationsAndSequencesToAnalyze; }
        }
        public override Dictionary<string, string> AminoAcidSubstitutions
        {
            get { return NRASCodon59AssaySetupParameters.Value.AminoAcidSubstitutions; }
        }
        public override Dictionary<string, string> CodonChanges
        {
            get { return NRASCodon59AssaySetupParameters.Value.CodonChanges; }
        }

        public override Dictionary<string, int> PolyIndexes
        {
            get { return NRASCodon59AssaySetupParameters.Value.PolyIndexes; }
        }

        public override Dictionary<string, string> Mutations
        {
            get { return NRASCodon59AssaySetupParameters.Value.Mutations; }
        }

        public override Dictionary<string, string> WildTypes
        {
            get { return NRASCodon59AssaySetupParameters.Value.WildTypes; }
        }

        /// <summary>
        /// Copies the settings list into a new array on each read, so a caller that changes array
        /// elements leaves the stored List&lt;double&gt; untouched; with the default setting the
        /// array holds twelve zeros.
        /// </summary>
        public override double[] FullPatternNonspecificSignalSubtraction
        {
            get 
            {
                var nonspecSignal = NRASCodon59AssaySetupParameters.Value.FullPatternNonspecificSignalSubtraction;
                double[] result = new double[nonspecSignal.Count];
                nonspecSignal.CopyTo(result);
                return result;
            }
        }
    }

    /// <summary>
    /// The group name ties these values to the NRASCodon59AssaySetup settings group, and
    /// LocalFileSettingsProvider reads them from the local configuration files; application-scoped
    /// settings are read-only, which is why the setting properties have only getters.
    /// </summary>
    [SettingsGroupName("NRASCodon59AssaySetup")]
    [SettingsProvider("System.Configuration.LocalFileSettingsProvider")]
    public class NRASCodon59AssaySetupParameters : ApplicationSettingsBase
    {
        /// <summary>
        /// Lock object used only while the singleton is first created.
        /// </summary>
        private static object _syncObject = new object();               

        private static NRASCodon59AssaySetupParameters _value;

        /// <summary>
        /// Double-checked lazy creation: the unlocked null test skips the lock once the instance
        /// exists, and the second test inside the lock stops two threads that both saw null from
        /// building two instances. Monitor.Exit sits in finally so the lock is released even if the
        /// constructor throws; in that case _value stays null and the next read tries again.
        /// </summary>
        public static NRASCodon59AssaySetupParameters Value
        {
            get
            {
                if (_value == null)
                {
                    Monitor.Enter(_syncObject);
                    try
                    {
                        if (_value == null)
                        {
                            _value = new NRASCodon59AssaySetupParameters();
                        }
                    }
                    finally
                    {
                        Monitor.Exit(_syncObject);
                    }
                }

                return _value;
            }
        }

        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("NRASCodon59")]
        public string ProductName
        {
            // The settings indexer yields the configured value when one exists, otherwise the
            // DefaultSettingValue string converted to the declared type, which is why the cast to
            // string holds.
            get { return (string)this["ProductName"]; }
        }

        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("971590")]
        public string CatalogNumber
        {
            get { return (string)this["CatalogNumber"]; }
        }

        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("NRAS Codon 59")]
        public string Name
        {
            get { return (string)this["Name"]; }
        }

        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("Analysis of Mutations in Codon 59 of NRAS")]
        public string Description
        {
            get { return (string)this["Description"]; }
        }

        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("ACAGCTGGAC")]
        public string WildType
        {
            // The per-variant sequences below are written against this default, each changing a
            // position of it.
            get { return (string)this["WildType"]; }
        }

        //Standard

        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("TGACTAGCATGA")]
        public string DispensationOrder
        {
            // The default order has 12 characters, the same count as the zero entries in both
            // default signal subtraction lists.
            get { return (string)this["DispensationOrder"]; }
        }

        /// <summary>
        /// Pattern shared by every dictionary property: defaults are rebuilt on each read, the
        /// named section is fetched and cast to IDictionary, and DefaultDictionaryHandler's result
        /// is returned. Any exception inside the try, such as a section that is not an IDictionary,
        /// is swallowed and the defaults are returned, so a malformed section gives defaults rather
        /// than an error.
        /// </summary>
        public Dictionary<string, string> CodonChanges
        {
            get
            {
                // Values line up with the single-base maps under the same key: "578" gives
                // "175G>A", matching WildTypes "G" and Mutations "A"; "5781" gives "176C>G",
                // matching "C" and "G".
                var defaultCodonChanges = new Dictionary<string, string>()
                                              {
                                                  {"578", "175G>A"},
                                                  {"5781", "176C>G"},
                                              };

                try
                {
                    var config = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/CodonChangesNRASCodon59");
                    return DefaultDictionaryHandler.GetConfigValues(defaultCodonChanges, config);                    
                }
                catch
                {}

                return defaultCodonChanges;
            }
        }

        public Dictionary<string, string> AminoAcidSubstitutions
        {
            get
            {
                // Keyed like CodonChanges, so "578" pairs "A59T" with "175G>A" and "5781" pairs
                // "A59G" with "176C>G".
                var defaultAminoAcidSubstitutions = new Dictionary<string, string>()
                                              {
                                                  {"578", "A59T"},
                                                  {"5781", "A59G"},
                                              };

                try
                {
                    var config = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/AminoAcidSubstitutionsNRASCodon59");
                    return DefaultDictionaryHandler.GetConfigValues(defaultAminoAcidSubstitutions, config);                    
                }
                catch
                { }

                return defaultAminoAcidSubstitutions;
            }
        }

        public Dictionary<string, LOD> LOD
        {
            // Defaults are decimal limits wrapped in LOD, 0.069 for "578" and 0.03 for "5781";
            // they go through GetLodValues instead of GetConfigValues, in line with the LOD value
            // type.
            get {
                   var defaultLOD = new Dictionary<string, LOD>()
                                              {
                                                  {"578", new LOD( 0.069m)},
                                                  {"5781", new LOD( 0.03m)},
                                              };

                   try
                   {
                       var config = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/LODNRASCodon59");
                       return DefaultDictionaryHandler.GetLodValues(defaultLOD, config);                    
                   }
                   catch
                   { }

                   return defaultLOD;
            }
        }


        /// <summary>
        /// The default is an XML ArrayOfDouble that deserializes to a List&lt;double&gt; of twelve
        /// 0.0 entries; unlike the string settings it carries no SettingsSerializeAs attribute.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue(@"<ArrayOfDouble xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double></ArrayOfDouble>")]
        public List<double> NonspecificSignalSubtraction
        {
            get { return (List<double>)this["NonspecificSignalSubtraction"]; }
        }

        public Dictionary<string, string> MutationsAndSequencesToAnalyze
        {
            get
            {
                // Each sequence is WildType with one base replaced by a letter: for "578",
                // "ACAVCTGGAC" differs from "ACAGCTGGAC" only at the fourth character, where
                // WildTypes has "G"; for "5781", "ACAGNTGGAC" differs at the fifth, where
                // WildTypes has "C".
                var defaultMutationsAndSequencesToAnalyze = new Dictionary<string, string>()
                                              {
                                                  {"578", "ACAVCTGGAC"},
                                                  {"5781", "ACAGNTGGAC"},
                                              };

                try
                {
                    // The section name is S2ANRASCodon59, not a name built from the property, so
                    // configuration overrides must use that name.
                    var config = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/S2ANRASCodon59");
                    return DefaultDictionaryHandler.GetConfigValues(defaultMutationsAndSequencesToAnalyze, config);                    
                }
                catch
                { }

                return defaultMutationsAndSequencesToAnalyze;
            }
        }

        public Dictionary<string, int> PolyIndexes
        {
            get
            {
                // Both defaults are 0, and the int values go through GetPolyIndexes rather than
                // the string handler.
                var defaultPolyIndexes = new Dictionary<string, int>(){{"578", 0},{"5781", 0}};

                try
                {
                    var config = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/PolyIndexesNRASCodon59");
                    return DefaultDictionaryHandler.GetPolyIndexes( defaultPolyIndexes, config) ;
                }
                catch
                { }

                return defaultPolyIndexes;
            }
        }

        public Dictionary<string, string> Mutations
        {
            get
            {
                // Single bases that replace the WildTypes base under the same key, e.g. "578": G
                // to A, "5781": C to G.
                var defaultMutations = new Dictionary<string, string>(){{"578", "A"},{"5781", "G"}};

                try
                {
                    var config = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/MutationsNRASCodon59");
                    return DefaultDictionaryHandler.GetConfigValues( defaultMutations, config);
                }
                catch
                { }

                return defaultMutations;
            }
        }

        public Dictionary<string, string> WildTypes
        {
            get
            {
                // Each base matches the character of WildType at the position marked in
                // MutationsAndSequencesToAnalyze for that key.
                var defaultWildTypes = new Dictionary<string, string>() { { "578", "G" }, { "5781", "C" } };

                try
                {
                    var config = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/WildTypesNRASCodon59");
                    return DefaultDictionaryHandler.GetConfigValues(defaultWildTypes, config);
                }
                catch
                { }

                return defaultWildTypes;
            }
        }
        
        [ApplicationScopedSetting]
        [DefaultSettingValue(@"<ArrayOfDouble xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double></ArrayOfDouble>")]
        public List<double> FullPatternNonspecificSignalSubtraction
        {
            // Same twelve-zero default as NonspecificSignalSubtraction; this list is the one
            // NRASCodon59AssaySetup copies into an array.
            get { return (List<double>)this["FullPatternNonspecificSignalSubtraction"]; }
        }

        public Dictionary<string, string> FullPatternSequencesToAnalyze
        {
            get
            {
                // The two parenthesised groups, split by "/", are FullPatternWildTypes then
                // FullPatternMutations for the same key, and they stand in for the third to fifth
                // characters of WildType; e.g. "5781" has "AGC" and "AGG", differing at the fifth
                // character just as Mutations["5781"] "G" replaces WildTypes["5781"] "C".
                var defaultFullPatternSequencesToAnalyze = new Dictionary<string, string>()
                                              {
                                                  {"578", "AC(AGC)/(AAC)TGGAC"},
                                                  {"5781", "AC(AGC)/(AGG)TGGAC"},
                                              };

                try
                {
                    // The section name is FullS2ANRASCodon59, which differs from the property
                    // name.
                    var config = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullS2ANRASCodon59");
                    return DefaultDictionaryHandler.GetConfigValues(defaultFullPatternSequencesToAnalyze, config);
                }
                catch
                { }

                return defaultFullPatternSequencesToAnalyze;
            }
        }

        public Dictionary<string, string> FullPatternMutations
        {
            get
            {
                // Each value is the three-base group of FullPatternWildTypes with the single base
                // from Mutations applied: "AGC" becomes "AAC" for "578" and "AGG" for "5781".
                var defaultFullPatternMutations = new Dictionary<string, string>()
                                              {
                                                  {"578", "AAC"},
                                                  {"5781", "AGG"},
                                              };

                try
                {
                    var config = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternMutationsNRASCodon59");
                    return DefaultDictionaryHandler.GetConfigValues(defaultFullPatternMutations, config);
                }
                catch
                { }

                return defaultFullPatternMutations;
            }
        }

        public Dictionary<string, string> FullPatternWildTypes
        {
            get
            {
                // Both keys share the group "AGC", the third to fifth characters of the default
                // WildType "ACAGCTGGAC".
                var defaultFullPatternWildTypes = new Dictionary<string, string>()
                                              {
                                                  {"578", "AGC"},
                                                  {"5781", "AGC"},
                                              };

                try
                {
                    var config = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternWildTypesNRASCodon59");
                    return DefaultDictionaryHandler.GetConfigValues(defaultFullPatternWildTypes, config);
                }
                catch
                { }

                return defaultFullPatternWildTypes;
            }
        }

        [ApplicationScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("578")]
        public string StandardS2A
        {
            // The default "578" equals one of the two keys present in every default map above.
            get { return (string)this["StandardS2A"]; }
        }
    }
}
