/*
 * Specialises the quality-calculation result for this assay without adding any state; the
 * constructor only forwards the theoretical histogram to its base.
 */
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.CalculateQuality;
using Sellezo.MelvaRio.Analysis.Structures;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT {
	public class RAS_EXTCalculateQualityResult : AQCalculateQualityResult {

		#region Constructors
		public RAS_EXTCalculateQualityResult(TheoreticalHistogram theoreticalHistogram) : base(theoreticalHistogram) {
		}
		#endregion
	}
}
