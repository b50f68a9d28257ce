/*
 * Supplies the KRASCodon61_59 assay definition to the RAS_EXT analysis by overriding the
 * RAS_EXTAssaySetup properties. Most overrides forward straight to the shared
 * KRASCodon61_59AssaySetupParameters.Value instance. As a result, product text, sequences and the
 * per-key mutation tables come from application configuration or from its built-in defaults. Each
 * dictionary getter on that instance rebuilds its dictionary on every read. Only a few values are
 * decided here: the sort property, the picture, the null peak tables and the copied subtraction
 * array.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;

using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;

#endregion Using Directives

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon61_59 {
	public class KRASCodon61_59AssaySetup : RAS_EXTAssaySetup {

		#region Properties

		/// <summary>
		/// This is fixed in code rather than configured: results of this assay are always ordered
		/// by ResultSortProperty.PATTERN.
		/// </summary>
		public override ResultSortProperty ResultSortProperty {
			get {
				return ResultSortProperty.PATTERN;
			}
		}

		/// <summary>
		/// The image comes from the project's embedded resources, not from the settings class.
		/// </summary>
		public override Bitmap AssayPicture {
			get { return Properties.Resources.KRAS59_61; }
		}

		public override string ProductName {
			get { return KRASCodon61_59AssaySetupParameters.Value.ProductName; }
		}

		public override string CatalogNumber {
			get { return KRASCodon61_59AssaySetupParameters.Value.CatalogNumber; }
		}

		public override string Name {
			get { return KRASCodon61_59AssaySetupParameters.Value.Name; }
		}

		public override string Description {
			get { return KRASCodon61_59AssaySetupParameters.Value.Description; }
		}

		public override string WildType {
			get { return KRASCodon61_59AssaySetupParameters.Value.WildType; }
		}

		public override string StandardS2A {
			get { return KRASCodon61_59AssaySetupParameters.Value.StandardS2A; }
		}

		public override Dictionary<string, LOD> LimitOfDetection {
			get { return KRASCodon61_59AssaySetupParameters.Value.LOD; }
		}

		public override string DispensationOrder {
			get { return KRASCodon61_59AssaySetupParameters.Value.DispensationOrder; }
		}

		/// <summary>
		/// Dictionary containing the peaks which will be used to Normalise the data.
		/// The Key is the Enzyme Name and the value is a bool array where the True positions will be considered for Normalisation
		/// This array corresponds to the Dispensation part of the sequence
		/// </summary>
		public override Dictionary<string, bool[]> NormalizationPeaks {
			// Returns null rather than an empty dictionary, so no normalisation peaks are defined
			// for this assay and any caller must tolerate a null value.
			get {
				return null;
			}
		}

		/// <summary>
		/// Dictionary containing the Quality Peaks
		/// </summary>
		public override Dictionary<string, bool[]> QualityPeaks {
			// Also null, so no quality peaks are defined for this assay.
			get {
				return null;
			}
		}

		public override Dictionary<string, string> FullPatternSequencesToAnalyze {
			get { return KRASCodon61_59AssaySetupParameters.Value.FullPatternSequencesToAnalyze; }
		}

		public override Dictionary<string, string> FullPatternMutations {
			get { return KRASCodon61_59AssaySetupParameters.Value.FullPatternMutations; }
		}

		public override Dictionary<string, string> FullPatternWildTypes {
			get { return KRASCodon61_59AssaySetupParameters.Value.FullPatternWildTypes; }
		}

		public override Dictionary<string, string> MutationsAndSequencesToAnalyze {
			get { return KRASCodon61_59AssaySetupParameters.Value.MutationsAndSequencesToAnalyze; }
		}

		public override Dictionary<string, string> AminoAcidSubstitutions {
			get { return KRASCodon61_59AssaySetupParameters.Value.AminoAcidSubstitutions; }
		}
		public override Dictionary<string, string> CodonChanges {
			get { return KRASCodon61_59AssaySetupParameters.Value.CodonChanges; }
		}

		public override Dictionary<string, int> PolyIndexes {
			get { return KRASCodon61_59AssaySetupParameters.Value.PolyIndexes; }
		}

		public override Dictionary<string, string> Mutations {
			get { return KRASCodon61_59AssaySetupParameters.Value.Mutations; }
		}

		public override Dictionary<string, string> WildTypes {
			get { return KRASCodon61_59AssaySetupParameters.Value.WildTypes; }
		}

		public override double[] FullPatternNonspecificSignalSubtraction {
			get {
				// The settings list is copied into a new array on every read. A caller writing to
				// the returned array therefore cannot alter the list held by the settings object.
				List<double> nonspecificSignalSubtraction = KRASCodon61_59AssaySetupParameters.Value.FullPatternNonspecificSignalSubtraction;
				double[] returnValue = new double[nonspecificSignalSubtraction.Count];
				nonspecificSignalSubtraction.CopyTo(returnValue);
				return returnValue;
			}
		}		
		#endregion Properties
	}
}
