/*
 * Holds the KRASCodon61_59 assay parameters as read-only application-scoped settings, reached
 * through the lazily created Value instance. Scalar values and the two signal-subtraction lists
 * are read through the ApplicationSettingsBase indexer. That indexer yields the configured value,
 * or the DefaultSettingValue shown on each property. The per-mutation tables are plain getters
 * instead: each builds a default dictionary keyed by "546" and "28518", then tries to merge a
 * named section under applicationSettings/RAS_EXT through DefaultDictionaryHandler. If anything
 * throws, the getter falls back to the defaults. The same two keys appear in every default table,
 * so the entries for one key line up across the tables.
 */
#region Using Directives

#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;


#endregion // Using directives

#endregion // Using Directives

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon61_59 {
	[System.Configuration.SettingsGroupNameAttribute("KRASCodon61_59AssaySetup")]
	[System.Configuration.SettingsProviderAttribute("System.Configuration.LocalFileSettingsProvider")]
	public class KRASCodon61_59AssaySetupParameters : System.Configuration.ApplicationSettingsBase {

		#region Static

		#region Fields
		/// <summary>
		/// A single shared instance, created on the first read of Value and never reset by this
		/// class.
		/// </summary>
		private static KRASCodon61_59AssaySetupParameters _value;
		/// <summary>
		/// Lock object used only by the Value getter, to serialise creation of the instance.
		/// </summary>
		private static object _syncObject = new object();

		#endregion //Fields

		public static KRASCodon61_59AssaySetupParameters Value {
			get {
				// This unlocked check lets every read after creation skip the lock.
				if (_value == null) {
					System.Threading.Monitor.Enter(_syncObject);
					try {
						// Checked again under the lock: if two threads both passed the first
						// check, only the first to enter creates the instance and the second
						// reuses it.
						if (_value == null) {
							_value = new KRASCodon61_59AssaySetupParameters();
						}
					}
					finally {
						// Released in finally so that an exception from the constructor does not
						// leave the lock held. The next read then tries to create the instance
						// again.
						System.Threading.Monitor.Exit(_syncObject);
					}
				}
				return _value;
			}
		}

		#endregion // Properties

		#region Properties
		/// <summary>
		/// Application-scoped with no setter. The value can only come from the application
		/// configuration file or, if it is absent there, from the DefaultSettingValue attribute.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("KRASCodon 59")]
		[global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
		public string ProductName {
			get {
				return ((string)(this["ProductName"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("971590")]
		[global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
		public string CatalogNumber {
			get {
				return ((string)(this["CatalogNumber"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("KRAS Codon 59")]
		[global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
		public string Name {
			get {
				return ((string)(this["Name"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Analysis of Mutations in Codon 59 of KRAS")]
		[global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
		public string Description {
			get {
				return ((string)(this["Description"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("CTCTTGACCTGCTGT")]
		[global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
		public string WildType {
			get {
				return ((string)(this["WildType"]));
			}
		}
		
		/// <summary>
		/// The default equals the "546" key used by the dictionaries below, so StandardS2A names a
		/// key present in every default table.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("546")]
		[global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
		public string StandardS2A {
			get {
				return ((string)(this["StandardS2A"]));
			}
		}

		/// <summary>
		/// Rebuilt on every read: the defaults are created anew, then passed with the
		/// CodonChangesKRASCodon61_59 section to DefaultDictionaryHandler.GetConfigValues, and its
		/// result is returned.
		/// </summary>
		public Dictionary<string, string> CodonChanges {
			get {
				Dictionary<string, string> defaultReturnValue = new Dictionary<string, string>();
				defaultReturnValue.Add("546", "175G>A");
				defaultReturnValue.Add("28518", "176C>G");

				try {
					// GetSection returns null when the section is absent. The cast throws if the
					// section is not an IDictionary; the catch below absorbs that and any failure
					// inside the handler.
					IDictionary configValues = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/CodonChangesKRASCodon61_59");
					return DefaultDictionaryHandler.GetConfigValues(defaultReturnValue, configValues);
				} catch { }

				// Reached only when reading or merging the section threw. The exception is
				// discarded and the built-in values are used.
				return defaultReturnValue;
			}
		}

		public Dictionary<string, string> AminoAcidSubstitutions {
			get {
				Dictionary<string, string> defaultReturnValue = new Dictionary<string, string>();
				defaultReturnValue.Add("546", "A59T");
				defaultReturnValue.Add("28518", "A59G");

				try {
					IDictionary configValues = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/AminoAcidSubstitutionsKRASCodon61_59");
					return DefaultDictionaryHandler.GetConfigValues(defaultReturnValue, configValues);
				} catch { }

				return defaultReturnValue;
			}
		}
		/// <summary>
		/// Follows the same pattern as the string tables but merges through GetLodValues. Both
		/// default keys get the same LOD value.
		/// </summary>
		public Dictionary<string, LOD> LOD {
			get {
				Dictionary<string, LOD> defaultReturnValue = new Dictionary<string, LOD>();
				defaultReturnValue.Add("546", new LOD(0.035m));
				defaultReturnValue.Add("28518", new LOD(0.035m));

				try {
					IDictionary configValues = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/LODKRASCodon61_59");
					return DefaultDictionaryHandler.GetLodValues(defaultReturnValue, configValues);
				} catch { }

				return defaultReturnValue;
			}
		}

		/// <summary>
		/// The default is an XML-serialised list in which every entry is 0.0.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http" +
			"://www.w3.org/2001/XMLSchema\"><double>0.0</double><double>0.0</double><double>0.0</double" +
			"><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0" +
			"</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><d" +
			"ouble>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</do" +
			"uble><double>0.0</double></ArrayOfDouble>")]
		public global::System.Collections.Generic.List<double> NonspecificSignalSubtraction {
			get {
				return ((global::System.Collections.Generic.List<double>)(this["NonspecificSignalSubtraction"]));
			}
		}

		/// <summary>
		/// Each default copies WildType with one base replaced by N. For "546" the twelfth base, C,
		/// becomes N; for "28518" the eleventh base, G, becomes N. The configuration section for
		/// this table is named S2AKRASCodon61_59, not after the property.
		/// </summary>
		public Dictionary<string, string> MutationsAndSequencesToAnalyze {
			get {
				Dictionary<string, string> defaultReturnValue = new Dictionary<string, string>();
				defaultReturnValue.Add("546", "CTCTTGACCTGNTGT");
				defaultReturnValue.Add("28518", "CTCTTGACCTNCTGT");

				try {
					IDictionary configValues = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/S2AKRASCodon61_59");
					return DefaultDictionaryHandler.GetConfigValues(defaultReturnValue, configValues);
				} catch { }

				return defaultReturnValue;
			}
		}

		/// <summary>
		/// Both defaults are 0. The section is merged by GetPolyIndexes rather than
		/// GetConfigValues, because the values are ints.
		/// </summary>
		public Dictionary<string, int> PolyIndexes {
			get {
				Dictionary<string, int> defaultReturnValue = new Dictionary<string, int>();
				defaultReturnValue.Add("546", 0);
				defaultReturnValue.Add("28518", 0);

				try {
					IDictionary configValues = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/PolyIndexesKRASCodon61_59");
					return DefaultDictionaryHandler.GetPolyIndexes(defaultReturnValue, configValues);
				} catch { }

				return defaultReturnValue;
			}
		}

		/// <summary>
		/// Paired with WildTypes by key at the N position above: "546" has wild-type C and mutant
		/// T, and "28518" has wild-type G and mutant C.
		/// </summary>
		public Dictionary<string, string> Mutations {
			get {
				Dictionary<string, string> defaultReturnValue = new Dictionary<string, string>();
				defaultReturnValue.Add("546", "T");
				defaultReturnValue.Add("28518", "C");

				try {
					IDictionary configValues = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/MutationsKRASCodon61_59");
					return DefaultDictionaryHandler.GetConfigValues(defaultReturnValue, configValues);
				} catch { }

				return defaultReturnValue;
			}
		}

		public Dictionary<string, string> WildTypes {
			get {
				Dictionary<string, string> defaultReturnValue = new Dictionary<string, string>();
				defaultReturnValue.Add("546", "C");
				defaultReturnValue.Add("28518", "G");

				try {
					IDictionary configValues = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/WildTypesKRASCodon61_59");
					return DefaultDictionaryHandler.GetConfigValues(defaultReturnValue, configValues);
				} catch { }

				return defaultReturnValue;
			}
		}
		/// <summary>
		/// A separate all-zero default list for the full-pattern analysis. The assay setup class
		/// exposes it as a copied array.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("<ArrayOfDouble xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http" +
			"://www.w3.org/2001/XMLSchema\"><double>0.0</double><double>0.0</double><double>0.0</double" +
			"><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0" +
			"</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><d" +
			"ouble>0.0</double><double>0.0</double><double>0.0</double><double>0.0</double><double>0.0</do" +
			"uble><double>0.0</double></ArrayOfDouble>")]
		public global::System.Collections.Generic.List<double> FullPatternNonspecificSignalSubtraction {
			get {
				return ((global::System.Collections.Generic.List<double>)(this["FullPatternNonspecificSignalSubtraction"]));
			}
		}

		/// <summary>
		/// Each default writes the three-base stretch as (wild-type)/(mutant), matching
		/// FullPatternWildTypes and FullPatternMutations. For "546" these are GCT and GTT; for
		/// "28518", GCT and CCT. The section name here is FullS2AKRASCodon61_59.
		/// </summary>
		public Dictionary<string, string> FullPatternSequencesToAnalyze {
			get {
				Dictionary<string, string> defaultReturnValue = new Dictionary<string, string>();
				defaultReturnValue.Add("546", "CTCTTGACCT(GCT)/(GTT)GT");
				defaultReturnValue.Add("28518", "CTCTTGACCT(GCT)/(CCT)GT");

				try {
					IDictionary configValues = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullS2AKRASCodon61_59");
					return DefaultDictionaryHandler.GetConfigValues(defaultReturnValue, configValues);
				} catch { }

				return defaultReturnValue;
			}
		}

		/// <summary>
		/// These must stay in step with the second bracket of each FullPatternSequencesToAnalyze
		/// default for the same key.
		/// </summary>
		public Dictionary<string, string> FullPatternMutations {
			get {
				Dictionary<string, string> defaultReturnValue = new Dictionary<string, string>();
				defaultReturnValue.Add("546", "GTT");
				defaultReturnValue.Add("28518", "CCT");

				try {
					IDictionary configValues = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternMutationsKRASCodon61_59");
					return DefaultDictionaryHandler.GetConfigValues(defaultReturnValue, configValues);
				} catch { }

				return defaultReturnValue;
			}
		}

		/// <summary>
		/// Both keys share the wild-type GCT, the first bracket of each full-pattern sequence.
		/// </summary>
		public Dictionary<string, string> FullPatternWildTypes {
			get {
				Dictionary<string, string> defaultReturnValue = new Dictionary<string, string>();
				defaultReturnValue.Add("546", "GCT");
				defaultReturnValue.Add("28518", "GCT");

				try {
					IDictionary configValues = (IDictionary)ConfigurationManager.GetSection("applicationSettings/RAS_EXT/FullPatternWildTypesKRASCodon61_59");
					return DefaultDictionaryHandler.GetConfigValues(defaultReturnValue, configValues);
				} catch { }

				return defaultReturnValue;
			}
		}

		/// <summary>
		/// Read like the other string settings; the assay setup class forwards it unchanged as its
		/// DispensationOrder.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
		[global::System.Configuration.DefaultSettingValueAttribute("GCTCAGTCAGACTAGCATGA")]
		public string DispensationOrder {
			get {
				return ((string)(this["DispensationOrder"]));
			}
		}
		#endregion // Properties
	}
}
