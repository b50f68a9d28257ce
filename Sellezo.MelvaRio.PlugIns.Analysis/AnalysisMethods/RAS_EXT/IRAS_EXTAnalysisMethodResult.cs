/*
 * Exposes the outcome of one method run as per-mutation results, each reachable by index whole or
 * as its mutation-site result or ideal theoretical combination, plus the assay name.
 */
using System.Collections.Generic;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Analysis.AnalysisMethods.AQAnalysis;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT {
	/// <summary>
	/// Interface containing all methods to get information calculated with this method.
	/// </summary>
	public interface IRAS_EXTAnalysisMethodResult : IAQAnalysisMethodResult {
        MutationSiteAnalysisResult GetMutationSiteResult(int idx);
        float[] GetIdealTheoreticalCombination(int idx);
        IRAS_EXTAnalysisResult GetAnalysisResult(int idx);
        /// <summary>
        /// The contract does not itself bind the idx of the indexed getters above to a position in
        /// this list.
        /// </summary>
        List<IRAS_EXTAnalysisResult> AnalysisResults { get; }
        string AssayName { get; }
	}
}
