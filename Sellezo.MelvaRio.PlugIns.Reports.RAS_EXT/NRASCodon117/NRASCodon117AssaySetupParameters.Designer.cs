using System;
using System.Collections.Generic;
using System.Collections;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Threading;


namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon117
{
	[global::System.Configuration.SettingsProvider("System.Configuration.LocalFileSettingsProvider")]
	[global::System.Configuration.SettingsGroupName("NRASCodon117AssaySetup")]
    public class NRASCodon117AssaySetupParameters : global::System.Configuration.ApplicationSettingsBase
	{
		
        private static NRASCodon117AssaySetupParameters _value;
        private static object _syncObject = new object();

        public static NRASCodon117AssaySetupParameters Value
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
                            _value = new NRASCodon117AssaySetupParameters();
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
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("NRASCodon117")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string ProductName {
			get {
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
		[global::System.Configuration.DefaultSettingValueAttribute("NRAS Codon 117")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string Name {
			get {
				return ((string)(this["Name"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Analysis of Mutations in Codon 117 of NRAS")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string Description {
			get {
				return ((string)(this["Description"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("AGTGTGATTT")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string WildType {
			get {
				return ((string)(this["WildType"]));
			}
		}

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("1171")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string StandardS2A {
			get {
				return ((string)(this["StandardS2A"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("GACGTGTGA")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string DispensationOrder {
			get {
				return ((string)(this["DispensationOrder"]));
			}
		}

        /// <summary>
        /// This dictionary determines the base changes with the corresponding codon change. The value is displayed in the result grid under "Codon Change".
        /// 351G>C refers to a change at position 351 from a 'G' in the wild type to a 'C' in the mutation
        /// </summary>
        public Dictionary<string, string> CodonChanges
        {
            get
            {
                //Defining the codon change for each mutation dispensation order.
                Dictionary<string, string> codonChanges = new Dictionary<string, string>();
                codonChanges.Add("1171", "351G>C");
                codonChanges.Add("1172", "351G>T");

                try
                {
                    IDictionary userConfigValues =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/CodonChangesNRASCodon117");

                    codonChanges = DefaultDictionaryHandler.GetConfigValues(codonChanges, userConfigValues);

                }
                catch
                { }
                return codonChanges;
            }
        }

        /// <summary>
        /// Based on the codon change, this dictionary determines the corresponding amino acid substitutions.
        /// 351G>C -> K117N means the amino acid "K" in codon 117 is replaced by the amino acid "N"
        /// </summary>
        public Dictionary<string, string> AminoAcidSubstitutions
        {
            get
            {
                //Defining the amino acid substitution for each mutation dispensation order.
                Dictionary<string, string> aminoAcidSubstitutions = new Dictionary<string, string>();

                aminoAcidSubstitutions.Add("1171", "K117N");
                aminoAcidSubstitutions.Add("1172", "K117N");
                

                try
                {
                    IDictionary userConfigValues =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/AminoAcidSubstitutionsNRASCodon117");

                    aminoAcidSubstitutions = DefaultDictionaryHandler.GetConfigValues(aminoAcidSubstitutions, userConfigValues);

                }
                catch
                { }
                return aminoAcidSubstitutions;
            }
        }

        /// <summary>
        /// This dictionary keeps track of the lod for each result.
        /// </summary>
        public Dictionary<string, LOD> LOD
        {
            get
            {
                //Determining the LOD for the results
                var lOD = new Dictionary<string, LOD>();

                lOD.Add("1171", new LOD(0.044M));

                lOD.Add("1172", new LOD(0.06M));

                

                try
                {
                    IDictionary userConfigValues =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/LODNRASCodon117");

                    lOD = DefaultDictionaryHandler.GetLodValues(lOD, userConfigValues);
                }
                catch
                {}
                return lOD;
            }
        }

        /// <summary>
        /// A setting for what is considered the "nonspecific signal"
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://ww" +
            "w.w3.org/2001/XMLSchema\"><double>0.0</double><double>0.0</double><double>0.0</dou" +
            "ble><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</doub" +
            "le><double>0.0</double><double>0.0</double></ArrayOfDouble>")]
		public List<double> NonspecificSignalSubtraction {
			get {
                return ((List<double>)(this["NonspecificSignalSubtraction"]));
			}
		}
  

        /// <summary>
        /// This dictionary links each mutation dispensation order to the sequence to analyze
        /// </summary>
        public Dictionary<string, string> MutationsAndSequencesToAnalyze
        {
            get
            {
                //Selecting the mutated sequences to analyze.
                Dictionary<string, string> mutationsAndSequencesToAnalyze = new Dictionary<string, string>();

                mutationsAndSequencesToAnalyze.Add("1171", "ABTGTGATTT");
                mutationsAndSequencesToAnalyze.Add("1172", "ABTGTGATTT");

                try
                {
                    IDictionary userConfigValues =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/S2ANRASCodon117");

                    mutationsAndSequencesToAnalyze = DefaultDictionaryHandler.GetConfigValues(mutationsAndSequencesToAnalyze, userConfigValues);

                }
                catch
                { }
                return mutationsAndSequencesToAnalyze;
            }
        }

        /// <summary>
        /// This dictionary determines the base changes with the corresponding polynucleotide indexes
        /// </summary>
        public Dictionary<string, int> PolyIndexes
        {
            get
            {
                var polyIndexes = new Dictionary<string, int>();
                polyIndexes.Add("1171", 0);
                polyIndexes.Add("1172", 0);

                try
                {
                    IDictionary userConfigValues =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/PolyIndexesNRASCodon117");

                    polyIndexes = DefaultDictionaryHandler.GetPolyIndexes(polyIndexes, userConfigValues);
                }
                catch
                {}
                return polyIndexes;
            }
        }

        /// <summary>
        /// This dictionary determines the corresponding mutations for the different mutation dispensation orders
        /// </summary>
        public Dictionary<string, string> Mutations
        {
            get
            {
                //Defining a list of all the mutations
                var mutations = new Dictionary<string, string>();

                mutations.Add("1171", "C");
                mutations.Add("1172", "T");
                

                try
                {
                    IDictionary userConfigValues =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/MutationsNRASCodon117");

                    mutations = DefaultDictionaryHandler.GetConfigValues(mutations, userConfigValues);
                }
                catch
                {}
                return mutations;
            }
        }

        /// <summary>
        /// This dictionary defines the corresponding wildtype for different mutation dispensation orders
        /// </summary>
        public Dictionary<string, string> WildTypes
        {
            get
            {
                //Defining the dictionary wildType
                var wildTypes = new Dictionary<string, string>();

                wildTypes.Add("1171", "G");
                wildTypes.Add("1172", "G");
                
                try
                {
                    IDictionary userConfigValues =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/WildTypesNRASCodon117");

                    wildTypes = DefaultDictionaryHandler.GetConfigValues(wildTypes, userConfigValues);

                }
                catch
                { }
                return wildTypes;
            }
        }

        /// <summary>
        /// a setting that instructs the assay about what to subtract as "nonspecific signal"
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://ww" +
            "w.w3.org/2001/XMLSchema\"><double>0.0</double><double>0.0</double><double>0.0</dou" +
            "ble><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</doub" +
            "le><double>0.0</double><double>0.0</double></ArrayOfDouble>")]
        public List<double> FullPatternNonspecificSignalSubtraction {
			get {
                return ((List<double>)(this["FullPatternNonspecificSignalSubtraction"]));
			}
		}
		
        /// <summary>
        /// This dictionary determines the full pattern sequence for each mutation dispensation order
        ///</summary>
        public Dictionary<string, string> FullPatternSequencesToAnalyze
        {
            get
            {
                //Defining the dictionary for full pattern sequencesToAnalyze
                var fullSequencesToAnalyze = new Dictionary<string, string>();

                fullSequencesToAnalyze.Add("1171", "A(GT)/(CT)GTGATTT");
                fullSequencesToAnalyze.Add("1172", "A(GT)/(TT)GTGATTT");
                

                try
                {
                    IDictionary userConfigValues =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullS2ANRASCodon117");

                    fullSequencesToAnalyze = DefaultDictionaryHandler.GetConfigValues(fullSequencesToAnalyze, userConfigValues);
                }
                catch
                {}
                return fullSequencesToAnalyze;
            }
        }

        /// <summary>
        /// This dictionary determines the corresponding mutation for the different dispensation orders
        /// </summary>
        public Dictionary<string, string> FullPatternMutations
        {
            get
            {
                //Defining a list of all the mutations
                var mutations = new Dictionary<string, string>();

                mutations.Add("1171", "CT");
                mutations.Add("1172", "TT");
                

                try
                {
                    IDictionary userConfigValues =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternMutationsNRASCodon117");

                    mutations = DefaultDictionaryHandler.GetConfigValues(mutations,
                                                 userConfigValues);
                }
                catch
                {}
                return mutations;
            }
        }

        /// <summary>
        /// This dictionary determines the corresponding wildtypes for mutation dispensation orders
        /// </summary>
        public Dictionary<string, string> FullPatternWildTypes
        {
            get
            {
                //Defining the dictionary WildTypes
                var WildTypes = new Dictionary<string, string>();

                WildTypes.Add("1171", "GT");
                WildTypes.Add("1172", "GT");
                
                try
                {
                    IDictionary userConfigValues =
                        (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternWildTypesNRASCodon117");

                    WildTypes = DefaultDictionaryHandler.GetConfigValues(WildTypes,
                                                 userConfigValues);
                }
                catch
                {}
                return WildTypes;
            }
        }
	}
}
