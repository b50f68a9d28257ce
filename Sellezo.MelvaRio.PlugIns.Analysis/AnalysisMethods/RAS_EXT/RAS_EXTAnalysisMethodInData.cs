/*
 * Bundles raw run data for the base input class with an assay setup provider, which the
 * constructor stores once and exposes read-only; unlike the variable-position input, it carries no
 * sequence, mutation id or index.
 */
using Sellezo.MelvaRio.Analysis.AnalysisMethods;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT {
	public class RAS_EXTAnalysisMethodInData : AnalysisInData, IRAS_EXTAnalysisMethodInData {

		#region Properties

		public IRAS_EXTAssaySetupProvider AssaySetup { get; private set; }
		#endregion

		#region Constructors

		public RAS_EXTAnalysisMethodInData(double[] intensities, int[] timeStamps, int[] dispMoments, string dispOrder, IRAS_EXTAssaySetupProvider assaySetup)
			: base(intensities, timeStamps, dispMoments, dispOrder) {

			AssaySetup = assaySetup;
		}
		#endregion
	}
}
