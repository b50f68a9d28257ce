/*
 * Carries the theoretical histogram, passed on to the base result, and the index of the mutation
 * site that CalculateFrequencies analysed. It is built even when no region was found for that
 * site.
 */
using Sellezo.MelvaRio.Analysis.AnalysisMethods.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Exceptions;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT
{
	public class RAS_EXTCalculateFrequencyResult : FrequencyCalculationResult
	{
		public RAS_EXTCalculateFrequencyResult(TheoreticalHistogram theoreticalHistogram, int mutationSiteIdx)
			: base(theoreticalHistogram)
		{
			MutationSiteIdx = mutationSiteIdx;
		}

		/// <summary>
		/// Set from the in data's PolyIdx and never changed after construction.
		/// </summary>
		public int MutationSiteIdx { get; private set; }
	}
}
