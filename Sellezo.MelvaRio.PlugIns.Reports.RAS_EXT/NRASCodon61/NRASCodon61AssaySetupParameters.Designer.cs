using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon61
{
    [global::System.Configuration.SettingsGroupNameAttribute("NRASCodon61AssaySetup")]
    [global::System.Configuration.SettingsProviderAttribute(
        "System.Configuration.LocalFileSettingsProvider")]
    public class NRASCodon61AssaySetupParameters : global::System.Configuration.ApplicationSettingsBase {
        private static NRASCodon61AssaySetupParameters _value = null;
        static readonly object _syncObject = new object();

        public static NRASCodon61AssaySetupParameters Value
        {
            get
            {
                if (_value == null)
                {
                    System.Threading.Monitor.Enter(_syncObject);
                    try
                    {
                        if (_value == null)
                        {
                            _value = new NRASCodon61AssaySetupParameters();
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(_syncObject);
                    }
                }

                return _value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NRASCodon61")]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
        public string ProductName
        {
            get
            {
                return ((string)(this["ProductName"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("971590")]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
        public string CatalogNumber {
            get {
                return ((string)(this["CatalogNumber"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NRAS Codon 61")]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
        public string Name {
            get {
                return ((string)(this["Name"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Analysis of Mutations in Codon 61 of NRAS")]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
        public string Description
        {
            get
            {
                return ((string)(this["Description"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CAAGAAGAGTA")]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
        public string WildType
        {
            get
            {
                return ((string)(this["WildType"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("580")]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
        public string StandardS2A
        {
            get
            {
                return ((string)(this["StandardS2A"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TCGTATCGAGAG")]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
        public string DispensationOrder
        {
            get
            {
                return ((string)(this["DispensationOrder"]));
            }
        }

        public Dictionary<string, string> CodonChanges
        {
            get
            {
                Dictionary<string, string> codonChanges = new Dictionary<string, string>();

                codonChanges.Add("580", "181C>A");
                codonChanges.Add("584", "182A>G");
                codonChanges.Add("583", "182A>T");
                codonChanges.Add("585", "183A>T");
                codonChanges.Add("586", "183A>C");
                codonChanges.Add("587", "183A>G");

                try
                {
                    IDictionary dicConfiguration =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/CodonChangesNRASCodon61");

                    codonChanges = DefaultDictionaryHandler.GetConfigValues(codonChanges, dicConfiguration);
                }
                catch { }

                return codonChanges;
            }
        }

        public Dictionary<string, string> AminoAcidSubstitutions
        {
            get
            {
                Dictionary<string, string> aminoAcidSubstitutions = new Dictionary<string, string>();

                aminoAcidSubstitutions.Add("580", "Q61K");
                aminoAcidSubstitutions.Add("584", "Q61R");
                aminoAcidSubstitutions.Add("583", "Q61L");
                aminoAcidSubstitutions.Add("585", "Q61H");
                aminoAcidSubstitutions.Add("586", "Q61H");
                aminoAcidSubstitutions.Add("587", "Q61Q");

                try
                {
                    IDictionary dicConfiguration =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/AminoAcidSubstitutionsNRASCodon61");

                    aminoAcidSubstitutions = DefaultDictionaryHandler.GetConfigValues(aminoAcidSubstitutions, dicConfiguration);
                }
                catch { }

                return aminoAcidSubstitutions;
            }
        }

        public Dictionary<string, LOD> LOD
        {
            get
            {
                Dictionary<string, LOD> LODs = new Dictionary<string, LOD>();

                LODs.Add("580", new LOD((decimal)0.067));

                LODs.Add("584", new LOD((decimal)0.022));
                LODs.Add("583", new LOD((decimal)0.021));
                LODs.Add("585", new LOD((decimal)0.018));
                LODs.Add("586", new LOD(0.080m));
                LODs.Add("587", new LOD((decimal)0.058));

                try
                {
                    IDictionary dicConfiguration =
                    (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/LODNRASCodon61");

                    LODs = DefaultDictionaryHandler.GetLodValues(LODs, dicConfiguration);
                }
                catch { }

                return LODs;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(
            "<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w" +
            "3.org/2001/XMLSchema\"><double>0.0</double><double>0.0</double><double>0.0</double><double" +
            ">0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double>" +
            "<double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double></ArrayOfD" +
            "ouble>")]
        public global::System.Collections.Generic.List<double> NonspecificSignalSubtraction {
            get {
                return ((global::System.Collections.Generic.List<double>)(this["NonspecificSignalSubtraction"]));
            }
        }

        public Dictionary<string, string> MutationsAndSequencesToAnalyze
        {
            get
            {
                Dictionary<string, string> sequencesToAnalyze = new Dictionary<string, string>();

                sequencesToAnalyze.Add("580", "VAAGAAGAGTA");
                sequencesToAnalyze.Add("584", "CNAGAAGAGTA");
                sequencesToAnalyze.Add("583", "CNAGAAGAGTA");
                sequencesToAnalyze.Add("585", "CANGAAGAGTA");
                sequencesToAnalyze.Add("586", "CANGAAGAGTA");
                sequencesToAnalyze.Add("587", "CANGAAGAGTA");

                try
                {
                    IDictionary dicConfiguration =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/S2ANRASCodon61");

                    sequencesToAnalyze = DefaultDictionaryHandler.GetConfigValues(sequencesToAnalyze, dicConfiguration);
                }
                catch { }

                return sequencesToAnalyze;
            }
        }

        public Dictionary<string, int> PolyIndexes
        {
            get
            {
                Dictionary<string, int> polyIndexes = new Dictionary<string, int>();

                polyIndexes.Add("580", 0);
                polyIndexes.Add("584", 0);
                polyIndexes.Add("583", 0);
                polyIndexes.Add("585", 0);
                polyIndexes.Add("586", 0);
                polyIndexes.Add("587", 0);

                try
                {
                    IDictionary dicConfiguration =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/PolyIndexesNRASCodon61");

                    polyIndexes = DefaultDictionaryHandler.GetPolyIndexes(polyIndexes, dicConfiguration);
                }
                catch { }

                return polyIndexes;
            }
        }

        public Dictionary<string, string> Mutations
        {
            get
            {
                Dictionary<string, string> mutations = new Dictionary<string, string>();

                mutations.Add("580", "A");
                mutations.Add("584", "G");
                mutations.Add("583", "T");
                mutations.Add("585", "T");
                mutations.Add("586", "C");
                mutations.Add("587", "G");

                try
                {
                    IDictionary dicConfiguration =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/MutationsNRASCodon61");

                    mutations = DefaultDictionaryHandler.GetConfigValues(mutations, dicConfiguration);
                }
                catch { }

                return mutations;
            }
        }

        public Dictionary<string, string> WildTypes
        {
            get
            {
                Dictionary<string, string> wildTypes = new Dictionary<string, string>();

                wildTypes.Add("580", "C");
                wildTypes.Add("584", "A");
                wildTypes.Add("583", "A");
                wildTypes.Add("585", "A");
                wildTypes.Add("586", "A");
                wildTypes.Add("587", "A");

                try
                {
                    IDictionary dicConfiguration =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/WildTypesNRASCodon61");

                    wildTypes = DefaultDictionaryHandler.GetConfigValues(wildTypes, dicConfiguration);
                }
                catch { }

                return wildTypes;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(
            "<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w" +
            "3.org/2001/XMLSchema\"><double>0.0</double><double>0.0</double><double>0.0</double><double" +
            ">0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double>" +
            "<double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double></ArrayOfD" +
            "ouble>")]
        public global::System.Collections.Generic.List<double> FullPatternNonspecificSignalSubtraction {
            get {
                return ((global::System.Collections.Generic.List<double>)(this["FullPatternNonspecificSignalSubtraction"]));
            }
        }

        public Dictionary<string, string> FullPatternSequencesToAnalyze
        {
            get
            {
                Dictionary<string, string> sequencesToAnalyze = new Dictionary<string, string>();

                sequencesToAnalyze.Add("580", "(CAAG)/(AAAG)AAGAGTA");
                sequencesToAnalyze.Add("584", "(CAAG)/(CGAG)AAGAGTA");
                sequencesToAnalyze.Add("583", "(CAAG)/(CTAG)AAGAGTA");
                sequencesToAnalyze.Add("585", "(CAAG)/(CATG)AAGAGTA");
                sequencesToAnalyze.Add("586", "(CAAG)/(CACG)AAGAGTA");
                sequencesToAnalyze.Add("587", "(CAAG)/(CAGG)AAGAGTA");

                try
                {
                    IDictionary dicConfiguration =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullS2ANRASCodon61");

                    sequencesToAnalyze = DefaultDictionaryHandler.GetConfigValues(sequencesToAnalyze, dicConfiguration);
                }
                catch { }

                return sequencesToAnalyze;
            }
        }
        
		public Dictionary<string, string> FullPatternMutations
        {
            get
            {
                Dictionary<string, string> fullPatternMutations = new Dictionary<string, string>();

                fullPatternMutations.Add("580", "AAAG");
                fullPatternMutations.Add("584", "CGAG");
                fullPatternMutations.Add("583", "CTAG");
                fullPatternMutations.Add("585", "CATG");
                fullPatternMutations.Add("586", "CACG");
                fullPatternMutations.Add("587", "CAGG");

                try
                {
                    IDictionary dicConfiguration =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternMutationsNRASCodon61");

                    fullPatternMutations = DefaultDictionaryHandler.GetConfigValues(fullPatternMutations, dicConfiguration);
                }
                catch { }

                return fullPatternMutations;
            }
        }

        public Dictionary<string, string> FullPatternWildTypes
        {
            get
            {
                Dictionary<string, string> fullPatternWildTypes = new Dictionary<string, string>();

                fullPatternWildTypes.Add("580", "CAAG");
                fullPatternWildTypes.Add("584", "CAAG");
                fullPatternWildTypes.Add("583", "CAAG");
                fullPatternWildTypes.Add("585", "CAAG");
                fullPatternWildTypes.Add("586", "CAAG");
                fullPatternWildTypes.Add("587", "CAAG");

                try
                {
                    IDictionary dicConfiguration =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternWildTypesNRASCodon61");

                    fullPatternWildTypes = DefaultDictionaryHandler.GetConfigValues(fullPatternWildTypes, dicConfiguration);
                }
                catch { }

                return fullPatternWildTypes;
            }
        }
	}
}
