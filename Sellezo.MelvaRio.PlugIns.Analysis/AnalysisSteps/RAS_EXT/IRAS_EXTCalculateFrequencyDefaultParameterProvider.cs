/*
 * Combines the generic frequency-calculation and polymorphism-calculation default parameters into
 * one provider for this method's frequency step, and adds one extra limit.
 */
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.PolymorphismCalculation;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT {
    /// <summary>
    /// Interface defining the parameters used in the frequency calculation.
    /// </summary>
    public interface IRAS_EXTCalculateFrequencyDefaultParameterProvider : IFrequencyCalculationDefaultParameterProvider, IPolymorphismCalculationDefaultParameterProvider {
        /// <summary>
        /// This limit has the same name and type as the one on the quality provider, but it is a
        /// separate member and can hold a different value.
        /// </summary>
        double ReAnalyzationLimit { get; }
    }
}
