/*
 * Supplies the NRAS codon 12 and 13 assay's fixed parameters through one lazily created,
 * application-wide instance. Scalar values and the two nonspecific-signal lists are
 * application-scoped settings read through the settings indexer, with the attribute defaults used
 * when configuration has no value. Each per-mutation dictionary is instead rebuilt on every read
 * from hard-coded defaults and then passed to a handler together with a named application
 * configuration section. All of these dictionaries share the same twelve mutation keys, so an
 * entry for one key in one table is expected to line up with the same key in every other table.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using System.Xml.Serialization;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.NRASCodon12_13
{
    /// <summary>
    /// The group name ties these settings to their configuration section, and the local file
    /// provider reads them from the application's configuration files.
    /// </summary>
    [SettingsGroupName("NRASCodon12_13AssaySetup")]
    [SettingsProvider("System.Configuration.LocalFileSettingsProvider")]
    public class NRASCodon12_13AssaySetupParameters : ApplicationSettingsBase
    {
        #region singleton

        /// <summary>
        /// Holds the single instance; it stays null until Value is first read.
        /// </summary>
        private static NRASCodon12_13AssaySetupParameters _value;
        /// <summary>
        /// Lock object used only while creating the instance.
        /// </summary>
        private static object _syncObject = new Object();

        /// <summary>
        /// The outer null check skips the lock once the instance exists. The inner check, made
        /// while holding the lock, stops a second thread that also saw null from constructing
        /// another instance.
        /// </summary>
        public static NRASCodon12_13AssaySetupParameters Value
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
                            _value = new NRASCodon12_13AssaySetupParameters();
                        }
                    }
                    finally
                    {
                        // Releasing the lock in finally means an exception thrown by the
                        // constructor cannot leave the lock held, and a later read simply tries
                        // again.
                        Monitor.Exit(_syncObject);
                    }
                }
                return _value;
            }
        }

        #endregion singleton

        /// <summary>
        /// Application-scoped settings have getters only, and each one casts the indexer's value to
        /// the declared type.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("NRASCodon12_13")]
        [ApplicationScopedSetting]
        public String ProductName
        {
            get
            {
                return (String)this["ProductName"];
            }
        }

        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("971590")]
        [ApplicationScopedSetting]
        public String CatalogNumber
        {
            get
            {
                return (String)this["CatalogNumber"];
            }
        }

        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [ApplicationScopedSetting]
        [DefaultSettingValue("NRAS Codon 12 and 13")]
        public String Name
        {
            get
            {
                return (String)this["Name"];
            }
        }

        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("Analysis of Mutations in Codon 12 and 13 of NRAS")]
        [ApplicationScopedSetting]
        public String Description
        {
            get
            {
                return (String)this["Description"];
            }
        }

        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("GGTGGTGTTGGGAAAAGC")]
        [ApplicationScopedSetting]
        public String WildType
        {
            get
            {
                return (String)this["WildType"];
            }
        }

        /// <summary>
        /// The default "563" matches one of the twelve mutation keys used in the dictionaries
        /// below.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("563")]
        [ApplicationScopedSetting]
        public String StandardS2A
        {
            get
            {
                return (String)this["StandardS2A"];
            }
        }

        /// <summary>
        /// The default dispensation order is twenty characters long, while the default wild type
        /// above is eighteen.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("TACGACTCAGCATCGTAGAG")]
        [ApplicationScopedSetting]
        public String DispensationOrder
        {
            get
            {
                return (String)this["DispensationOrder"];
            }
        }

        /// <summary>
        /// Keys are mutation identifiers shared by every dictionary in this class; each maps to a
        /// position and base change. For example, "563" maps to "34G&gt;A", and "571" maps to
        /// "37G&gt;A".
        /// </summary>
        public Dictionary<String, String> CodonChanges // NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
        {
            get {
                var codonChanges = new Dictionary<string, string>
                {
                    { "563", "34G>A" },
                    { "562", "34G>T" },
                    { "561", "34G>C" },
                    { "564", "35G>A" },
                    { "566", "35G>T" },
                    { "565", "35G>C" },
                    { "571", "37G>A" },
                    { "570", "37G>T" },
                    { "569", "37G>C" },
                    { "573", "38G>A" },
                    { "574", "38G>T" },
                    { "575", "38G>C" }
                };
                // Configuration errors are swallowed: if reading the section, casting it or
                // merging its values throws, the getter falls back to the hard-coded table
                // unchanged.
                try
                {
                    System.Collections.IDictionary values = (System.Collections.IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/CodonChangesNRASCodon12_13");
                    // The handler returns the merged result, which replaces the defaults. Because
                    // a new dictionary is built on every read, configuration changes are seen on
                    // the next access, and a caller that edits a result does not affect other
                    // callers.
                    codonChanges = DefaultDictionaryHandler.GetConfigValues(codonChanges, values);
                }
                catch { }
                return codonChanges; 
            }
        }

        /// <summary>
        /// Each key's amino acid change matches its codon change. First-base changes at positions
        /// 34 and 37 give the G12 and G13 S, C and R substitutions, and second-base changes at 35
        /// and 38 give D, V and A. For example, "564" is 35G&gt;A and G12D.
        /// </summary>
        public Dictionary<String, String> AminoAcidSubstitutions // NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
        {
            get
            {
                var aminoAcidSubstitutions = new Dictionary<string, string>
                { 
                    { "563", "G12S" },
                    { "562", "G12C" },
                    { "561", "G12R" },
                    { "564", "G12D" },
                    { "566", "G12V" },
                    { "565", "G12A" },
                    { "571", "G13S" },
                    { "570", "G13C" },
                    { "569", "G13R" },
                    { "573", "G13D" },
                    { "574", "G13V" },
                    { "575", "G13A" }
                };
                try
                {
                    System.Collections.IDictionary values = (System.Collections.IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/AminoAcidSubstitutionsNRASCodon12_13");
                    aminoAcidSubstitutions = DefaultDictionaryHandler.GetConfigValues(aminoAcidSubstitutions, values);
                }
                catch { }
                return aminoAcidSubstitutions;
            }
        }

        /// <summary>
        /// Each key is given its own LOD object built from a decimal value; the largest default is
        /// 0.088 for "566" and the smallest is 0.020 for "574".
        /// </summary>
        public Dictionary<String, LOD> LOD // NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
        {
            get
            {
                var lod = new Dictionary<string, LOD>
                {
                    { "563", new LOD(0.034M) },
                    { "562", new LOD(0.025M) },
                    { "561", new LOD(0.024M) },
                    { "564", new LOD(0.038M) },
                    { "566", new LOD(0.088M) },
                    { "565", new LOD(0.025M) },
                    { "571", new LOD(0.032M) },
                    { "570", new LOD(0.032M) },
                    { "569", new LOD(0.023M) },
                    { "573", new LOD(0.028M) },
                    { "574", new LOD(0.020M) },
                    { "575", new LOD(0.028M) }
                };
                try
                {
                    System.Collections.IDictionary values = (System.Collections.IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/LODNRASCodon12_13");
                    // LOD values are merged by a separate handler method, since their value type
                    // differs from the string tables.
                    lod = DefaultDictionaryHandler.GetLodValues(lod, values);
                }
                catch { }
                return lod;
            }
        }

        /// <summary>
        /// The default is an XML array of twelve 0.0 values, one for each mutation key.
        /// </summary>
        [DefaultSettingValue("<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double></ArrayOfDouble>")]
        [ApplicationScopedSetting]
        public List<double> NonspecificSignalSubtraction
        {
            get { return (List<double>)this["NonspecificSignalSubtraction"]; }
        }

        /// <summary>
        /// Patterns mark the variable bases with N. Keys for first-base changes (34 and 37) use N
        /// at the first and fourth characters, and keys for second-base changes (35 and 38) use N
        /// at the second and fifth. Both codons are masked for every key, so "563" and "571" share
        /// the same pattern.
        /// </summary>
        public Dictionary<String, String> MutationsAndSequencesToAnalyze // NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
        {
            get
            {
                var mutationsAndSequencesToAnalyze = new Dictionary<String, String>
                {
                    { "563", "NGTNGTGTTGGGAAAAGC" },
                    { "562", "NGTNGTGTTGGGAAAAGC" },
                    { "561", "NGTNGTGTTGGGAAAAGC" },
                    { "564", "GNTGNTGTTGGGAAAAGC" },
                    { "566", "GNTGNTGTTGGGAAAAGC" },
                    { "565", "GNTGNTGTTGGGAAAAGC" },
                    { "571", "NGTNGTGTTGGGAAAAGC" },
                    { "570", "NGTNGTGTTGGGAAAAGC" },
                    { "569", "NGTNGTGTTGGGAAAAGC" },
                    { "573", "GNTGNTGTTGGGAAAAGC" },
                    { "574", "GNTGNTGTTGGGAAAAGC" },
                    { "575", "GNTGNTGTTGGGAAAAGC" }
                };
                try
                {
                    System.Collections.IDictionary values = (System.Collections.IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/S2ANRASCodon12_13");
                    mutationsAndSequencesToAnalyze = DefaultDictionaryHandler.GetConfigValues(mutationsAndSequencesToAnalyze, values);
                }
                catch { }
                // The section read here is named S2A rather than MutationsAndSequencesToAnalyze,
                // so an override must go under that name.
                return mutationsAndSequencesToAnalyze;// NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
            }
        }

        /// <summary>
        /// Codon 12 keys (positions 34 and 35) map to 0, and codon 13 keys (positions 37 and 38)
        /// map to 1.
        /// </summary>
        public Dictionary<String, Int32> PolyIndexes // NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
        {
            get
            {
                var polyIndexes = new Dictionary<string, int>
                {
                    { "563", 0 },
                    { "562", 0 },
                    { "561", 0 },
                    { "564", 0 },
                    { "566", 0 },
                    { "565", 0 },
                    { "571", 1 },
                    { "570", 1 },
                    { "569", 1 },
                    { "573", 1 },
                    { "574", 1 },
                    { "575", 1 }
                };
                try
                {
                    System.Collections.IDictionary values = (System.Collections.IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/PolyIndexesNRASCodon12_13");
                    // Integer values come through their own handler method rather than the string
                    // merge used elsewhere.
                    polyIndexes = DefaultDictionaryHandler.GetPolyIndexes(polyIndexes, values);
                }
                catch { }
                return polyIndexes;
            }
        }

        /// <summary>
        /// The mutant base is the right-hand side of each codon change. For example, "575" is
        /// 38G&gt;C and maps to "C".
        /// </summary>
        public Dictionary<String, String> Mutations // NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
        { 
            get      
            {
                var mutations = new Dictionary<string, string>
                {
                    { "563", "A" },
                    { "562", "T" },
                    { "561", "C" },
                    { "564", "A" },
                    { "566", "T" },
                    { "565", "C" },
                    { "571", "A" },
                    { "570", "T" },
                    { "569", "C" },
                    { "573", "A" },
                    { "574", "T" },
                    { "575", "C" }
                };
                try
                {
                    System.Collections.IDictionary values = (System.Collections.IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/MutationsNRASCodon12_13");
                    mutations = DefaultDictionaryHandler.GetConfigValues(mutations, values);
                }
                catch { }
                return mutations;
            }
        }

        /// <summary>
        /// Every default wild-type base is G, matching the left-hand side of every codon change.
        /// </summary>
        public Dictionary<String, String> WildTypes // NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
        {
            get
            {
                var wildTypes = new Dictionary<string, string>
                {
                    { "563", "G" },
                    { "562", "G" },
                    { "561", "G" },
                    { "564", "G" },
                    { "566", "G" },
                    { "565", "G" },
                    { "571", "G" },
                    { "570", "G" },
                    { "569", "G" },
                    { "573", "G" },
                    { "574", "G" },
                    { "575", "G" }
                };
                try
                {
                    System.Collections.IDictionary values = (System.Collections.IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/WildTypesNRASCodon12_13");
                    wildTypes = DefaultDictionaryHandler.GetConfigValues(wildTypes, values);
                }
                catch { }
                return wildTypes;
            }
        }

        /// <summary>
        /// The assay setup copies this list into a new array on each read, so a caller cannot
        /// change the stored list through the returned array.
        /// </summary>
        [DefaultSettingValue("<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double></ArrayOfDouble>")]
        [ApplicationScopedSetting]
        public List<double> FullPatternNonspecificSignalSubtraction
        {
            get { return (List<double>)this["FullPatternNonspecificSignalSubtraction"]; }
        }

        /// <summary>
        /// Each pattern is "(wild)/(mutant)" for the first six bases, followed by the rest of
        /// WildType. For example, "573" gives (GGTGGT)/(GGTGAT) followed by GTTGGGAAAAGC, which is
        /// GGTGGTGTTGGGAAAAGC with its first six bases removed.
        /// </summary>
        public Dictionary<String, String> FullPatternSequencesToAnalyze // NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
        {
            get
            {
                var mutationsAndSequencesToAnalyze = new Dictionary<String, String>
                {
                    { "563", "(GGTGGT)/(AGTGGT)GTTGGGAAAAGC" },
                    { "562", "(GGTGGT)/(TGTGGT)GTTGGGAAAAGC" },
                    { "561", "(GGTGGT)/(CGTGGT)GTTGGGAAAAGC" },
                    { "564", "(GGTGGT)/(GATGGT)GTTGGGAAAAGC" },
                    { "566", "(GGTGGT)/(GTTGGT)GTTGGGAAAAGC" },
                    { "565", "(GGTGGT)/(GCTGGT)GTTGGGAAAAGC" },
                    { "571", "(GGTGGT)/(GGTAGT)GTTGGGAAAAGC" },
                    { "570", "(GGTGGT)/(GGTTGT)GTTGGGAAAAGC" },
                    { "569", "(GGTGGT)/(GGTCGT)GTTGGGAAAAGC" },
                    { "573", "(GGTGGT)/(GGTGAT)GTTGGGAAAAGC" },
                    { "574", "(GGTGGT)/(GGTGTT)GTTGGGAAAAGC" },
                    { "575", "(GGTGGT)/(GGTGCT)GTTGGGAAAAGC" }
                };
                try
                {
                    // A differently named section, FullS2A, overrides this table.
                    System.Collections.IDictionary values = (System.Collections.IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullS2ANRASCodon12_13");
                    mutationsAndSequencesToAnalyze = DefaultDictionaryHandler.GetConfigValues(mutationsAndSequencesToAnalyze, values);
                }
                catch { }
                return mutationsAndSequencesToAnalyze;// NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
            }
        }

        /// <summary>
        /// Each value is the six-base mutant stretch from the matching
        /// FullPatternSequencesToAnalyze entry. For example, "571" (37G&gt;A) changes the fourth
        /// base and gives GGTAGT.
        /// </summary>
        public Dictionary<String, String> FullPatternMutations // NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
        {
            get
            {
                var fullPatternMutations = new Dictionary<string, string>
                {
                    { "563", "AGTGGT" },
                    { "562", "TGTGGT" },
                    { "561", "CGTGGT" },
                    { "564", "GATGGT" },
                    { "566", "GTTGGT" },
                    { "565", "GCTGGT" },
                    { "571", "GGTAGT" },
                    { "570", "GGTTGT" },
                    { "569", "GGTCGT" },
                    { "573", "GGTGAT" },
                    { "574", "GGTGTT" },
                    { "575", "GGTGCT" }
                };
                try
                {
                    System.Collections.IDictionary values = (System.Collections.IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternMutationsNRASCodon12_13");
                    fullPatternMutations = DefaultDictionaryHandler.GetConfigValues(fullPatternMutations, values);
                }
                catch { }
                return fullPatternMutations;
            }
        }

        /// <summary>
        /// Every key maps to the same six-base wild stretch. That stretch is the first six bases of
        /// WildType and the part in the first parentheses of each full pattern.
        /// </summary>
        public Dictionary<String, String> FullPatternWildTypes // NOTE: The default values must correspond those in RAS_EXTAssaySetup.xml
        {
            get
            {
                var fullPatternWildTypes = new Dictionary<string, string>
                {
                    { "563", "GGTGGT" },
                    { "562", "GGTGGT" },
                    { "561", "GGTGGT" },
                    { "564", "GGTGGT" },
                    { "566", "GGTGGT" },
                    { "565", "GGTGGT" },
                    { "571", "GGTGGT" },
                    { "570", "GGTGGT" },
                    { "569", "GGTGGT" },
                    { "573", "GGTGGT" },
                    { "574", "GGTGGT" },
                    { "575", "GGTGGT" }
                };
                try
                {
                    System.Collections.IDictionary values = (System.Collections.IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternWildTypesNRASCodon12_13");
                    // As with the other tables, a failure here leaves all twelve GGTGGT defaults
                    // in place.
                    fullPatternWildTypes = DefaultDictionaryHandler.GetConfigValues(fullPatternWildTypes, values);
                }
                catch { }
                return fullPatternWildTypes;
            }
        }
    }
}
