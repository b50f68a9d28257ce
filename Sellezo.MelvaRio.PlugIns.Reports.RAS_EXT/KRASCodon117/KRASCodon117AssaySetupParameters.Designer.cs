using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon117
{
    [global::System.Configuration.SettingsGroupName("KRASCodon117AssaySetup"), global::System.Configuration.SettingsProvider("System.Configuration.LocalFileSettingsProvider")]
    public class KRASCodon117AssaySetupParameters : global::System.Configuration.ApplicationSettingsBase
    {
        private static KRASCodon117AssaySetupParameters _value;
        private static Object _syncObject = new Object();
 
        #region Properties

        public static KRASCodon117AssaySetupParameters Value
        {
            get
            {
                if (_value == null)
                {
                    Monitor.Enter(_syncObject);
                    try
                    {
                        if (_value == null) _value = new KRASCodon117AssaySetupParameters();
                    }
                    finally
                    {
                        Monitor.Exit(_syncObject);
                    }
                }

                return _value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("KRASCodon117"), global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String)]
        public string ProductName
        {
            get
            {
                return ((string)(this["ProductName"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("971590"), global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String)]
        public string CatalogNumber
        {
            get
            {
                return ((string)(this["CatalogNumber"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("KRAS Codon 117"), global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String)]
        public string Name
        {
            get
            {
                return ((string)(this["Name"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("Analysis of Mutations in Codon 117 of KRAS"), global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String)]
        public string Description
        {
            get
            {
                return ((string)(this["Description"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("ATAAATGTGA"), global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String)]
        public string WildType
        {
            get
            {
                return ((string)(this["WildType"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("19940"), global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String)]
        public string StandardS2A
        {
            get
            {
                return ((string)(this["StandardS2A"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("GATGACTCGTG"), global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String)]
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
                Dictionary<string, string> defaultValsDict = new Dictionary<string, string>();
                defaultValsDict.Add("19940", "351A>C");
                defaultValsDict.Add("28519", "351A>T");
                try
                {
                    IDictionary configVals = (IDictionary)System.Configuration.ConfigurationManager.GetSection("applicationSettings/RAS_EXT/CodonChangesKRASCodon117");
                    defaultValsDict = DefaultDictionaryHandler.GetConfigValues(defaultValsDict, configVals);
                }
                catch { }

                return defaultValsDict;
            }
        }

        public Dictionary<string, string> AminoAcidSubstitutions
        {
            get
            {
                Dictionary<string, string> defaultValsDict = new Dictionary<string, string>();
                defaultValsDict.Add("19940", "K117N");
                defaultValsDict.Add("28519", "K117N");
                try
                {
                    IDictionary configVals = (IDictionary)System.Configuration.ConfigurationManager.GetSection("applicationSettings/RAS_EXT/AminoAcidSubstitutionsKRASCodon117");
                    defaultValsDict = DefaultDictionaryHandler.GetConfigValues(defaultValsDict, configVals);
                }
                catch { }

                return defaultValsDict;
            }
        }

        public Dictionary<string, LOD> LOD
        {
            get
            {
                Dictionary<string, LOD> defaultValsDict = new Dictionary<string, LOD>();
                defaultValsDict.Add("19940", new LOD(0.04M));
                defaultValsDict.Add("28519", new LOD(0.071M));
                try
                {
                    IDictionary configVals = (IDictionary)System.Configuration.ConfigurationManager.GetSection("applicationSettings/RAS_EXT/LODKRASCodon117");
                    defaultValsDict = DefaultDictionaryHandler.GetLodValues(defaultValsDict, configVals);
                }
                catch { }

                return defaultValsDict;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double></ArrayOfDouble>")]
        public List<double> NonspecificSignalSubtraction {
            get {
                return ((List<double>)(this["NonspecificSignalSubtraction"]));
            }
        }

        public Dictionary<string, string> MutationsAndSequencesToAnalyze
        {
            get
            {
                Dictionary<string, string> defaultValsDict = new Dictionary<string, string>();
                defaultValsDict.Add("19940", "ATAAHTGTGA");
                defaultValsDict.Add("28519", "ATAAHTGTGA");
                try
                {
                    IDictionary configVals = (IDictionary)System.Configuration.ConfigurationManager.GetSection("applicationSettings/RAS_EXT/S2AKRASCodon117");
                    defaultValsDict = DefaultDictionaryHandler.GetConfigValues(defaultValsDict, configVals);
                }
                catch { }

                return defaultValsDict;
            }
        }

        public Dictionary<string, int> PolyIndexes
        {
            get
            {
                Dictionary<string, int> defaultValsDict = new Dictionary<string, int>();
                defaultValsDict.Add("19940", 0);
                defaultValsDict.Add("28519", 0);
                try
                {
                    IDictionary configVals = (IDictionary)System.Configuration.ConfigurationManager.GetSection("applicationSettings/RAS_EXT/PolyIndexesKRASCodon117");
                    defaultValsDict = DefaultDictionaryHandler.GetPolyIndexes(defaultValsDict, configVals);
                }
                catch { }

                return defaultValsDict;
            }
        }

        public Dictionary<string, string> Mutations
        {
            get
            {
                Dictionary<string, string> defaultValsDict = new Dictionary<string, string>();
                defaultValsDict.Add("19940", "C");
                defaultValsDict.Add("28519", "T");
                try
                {
                    IDictionary configVals = (IDictionary)System.Configuration.ConfigurationManager.GetSection("applicationSettings/RAS_EXT/MutationsKRASCodon117");
                    defaultValsDict = DefaultDictionaryHandler.GetConfigValues(defaultValsDict, configVals);
                }
                catch { }

                return defaultValsDict;
            }
        }

        public Dictionary<string, string> WildTypes
        {
            get
            {
                Dictionary<string, string> defaultValsDict = new Dictionary<string, string>();
                defaultValsDict.Add("19940", "A");
                defaultValsDict.Add("28519", "A");
                try
                {
                    IDictionary configVals = (IDictionary)System.Configuration.ConfigurationManager.GetSection("applicationSettings/RAS_EXT/WildTypesKRASCodon117");
                    defaultValsDict = DefaultDictionaryHandler.GetConfigValues(defaultValsDict, configVals);
                }
                catch { }

                return defaultValsDict;
            }
        }
  
        [global::System.Configuration.DefaultSettingValueAttribute("<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double></ArrayOfDouble>"), global::System.Configuration.ApplicationScopedSetting]
        public List<double> FullPatternNonspecificSignalSubtraction {
            get {
                return ((List<double>)(this["FullPatternNonspecificSignalSubtraction"]));
            }
        }

        public Dictionary<string, string> FullPatternSequencesToAnalyze
        {
            get
            {
                Dictionary<string, string> defaultValsDict = new Dictionary<string, string>();
                defaultValsDict.Add("19940", "AT(AAAT)/(AACT)GTGA");
                defaultValsDict.Add("28519", "AT(AAAT)/(AATT)GTGA");
                try
                {
                    IDictionary configVals = (IDictionary)System.Configuration.ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullS2AKRASCodon117");
                    defaultValsDict = DefaultDictionaryHandler.GetConfigValues(defaultValsDict, configVals);
                }
                catch { }

                return defaultValsDict;
            }
        }

        public Dictionary<string, string> FullPatternMutations
        {
            get
            {
                Dictionary<string, string> defaultValsDict = new Dictionary<string, string>();
                defaultValsDict.Add("19940", "C");
                defaultValsDict.Add("28519", "T");
                try
                {
                    IDictionary configVals = (IDictionary)System.Configuration.ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternMutationsKRASCodon117");
                    defaultValsDict = DefaultDictionaryHandler.GetConfigValues(defaultValsDict, configVals);
                }
                catch { }

                return defaultValsDict;
            }
        }

        public Dictionary<string, string> FullPatternWildTypes
        {
            get
            {
                Dictionary<string, string> defaultValsDict = new Dictionary<string, string>();
                defaultValsDict.Add("19940", "A");
                defaultValsDict.Add("28519", "A");
                try
                {
                    IDictionary configVals = (IDictionary)System.Configuration.ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternWildTypesKRASCodon117");
                    defaultValsDict = DefaultDictionaryHandler.GetConfigValues(defaultValsDict, configVals);
                }
                catch { }

                return defaultValsDict;
            }
        }
        #endregion
    }
}
