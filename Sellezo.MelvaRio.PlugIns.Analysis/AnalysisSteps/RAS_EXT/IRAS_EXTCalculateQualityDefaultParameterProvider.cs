/*
 * Merges three existing quality-calculation default parameter contracts into one provider for this
 * method's quality step, and adds a re-analysis limit.
 */
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.VariablePositionCalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CalculateQuality;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT {
    /// <summary>
    /// Interface defining the parameters used in the quality calculation.
    /// </summary>
    public interface IRAS_EXTCalculateQualityDefaultParameterProvider : IAQCalculateQualityDefaultParameterProvider, IVariablePositionCalculateQualityDefaultParameterProvider, ICalculateQualityDefaultParameterProvider {
        /// <summary>
        /// This is declared independently of the frequency provider's ReAnalyzationLimit, so the
        /// two steps may be given different values.
        /// </summary>
        double ReAnalyzationLimit { get; }
    }
}
