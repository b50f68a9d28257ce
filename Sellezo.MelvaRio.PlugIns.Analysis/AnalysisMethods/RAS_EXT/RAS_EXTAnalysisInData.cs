/*
 * Holds the inputs for one variable-position analysis run. The raw intensities, time stamps,
 * dispensation moments, dispensation order and sequence go to the base class, while the mutation
 * id, assay setup provider and PolyIdx are kept here, each set once by the constructor and
 * read-only outside it.
 */
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Analysis.AnalysisMethods;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT {
	public class RAS_EXTAnalysisInData : VarablePositionAnalysisMethodInData {
		#region Member Variables

		public string MutationId { get; private set; }

        public IRAS_EXTAssaySetupProvider AssaySetup { get; private set; }

		public int PolyIdx { get; private set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Stores mutationId, assay and polyIdx exactly as given, with no checks of its own.
		/// </summary>
		public RAS_EXTAnalysisInData(double[] intensities, int[] timeStamps, int[] dispMoments, string dispOrder, IRAS_EXTAssaySetupProvider assay, string mutationId, string sequenceToAnalyze, int polyIdx)
			: base(intensities, timeStamps, dispMoments, dispOrder, sequenceToAnalyze) {

			MutationId = mutationId;
            AssaySetup = assay;
			PolyIdx = polyIdx;
		}
		#endregion
	}
}
