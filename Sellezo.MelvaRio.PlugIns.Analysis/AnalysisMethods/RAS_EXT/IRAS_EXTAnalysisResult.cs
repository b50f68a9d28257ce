/*
 * Describes one per-mutation result: its mutation-site result, a general polymorphism result for
 * the site, the ideal theoretical combination, and the sequence to analyze and dispensation order
 * it belongs to.
 */
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;
using Sellezo.MelvaRio.Analysis.AnalysisMethods.AQAnalysis;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT {
    /// <summary>
    /// Interface containing all methods to get information calculated with this method.
    /// </summary>
    public interface IRAS_EXTAnalysisResult : IAQAnalysisMethodResult {

        MutationSiteAnalysisResult GetMutationSiteResult();
        PolymorphismAnalysisResult GetGeneralResultOfMutationSite();
        float[] GetIdealTheoreticalCombination();
        string GetSequenceToAnalyze();
        string GetDispensationOrder();
        /// <summary>
        /// This is the only settable member; everything else here is read through getters.
        /// </summary>
        string MutationName { get; set; }
        string GetAlleleSequence(string mutation);
    }
}
