/*
 * Orders RAS_EXT results for the sort in PerformAnalysis. A higher mutation frequency comes first,
 * and when frequencies are equal a lower pattern deviation comes first. A null result, or a result
 * with no mutation site, compares as equal to anything. Both comparisons are called with tolerance
 * 0, so any difference at all decides the order.
 */
using System.Collections.Generic;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;
using Sellezo.MelvaRio.Analysis.AnalysisMethods.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT
{
	public class RAS_EXTAnalysisResultCompareFrequency : IComparer<IRAS_EXTAnalysisResult>
	{
		#region IComparer<IRAS_EXTAnalysisResult> Members

		public int Compare(IRAS_EXTAnalysisResult result1, IRAS_EXTAnalysisResult result2)
		{
			if(result1 != null && result2 != null)
			{
				MutationSiteAnalysisResult mutSite1 = result1.GetMutationSiteResult();
				MutationSiteAnalysisResult mutSite2 = result2.GetMutationSiteResult();
				int patternDeviationResult = ComparePatternDeviation(mutSite1, mutSite2, 0);
				int frequencyResult = CompareFrequencies(mutSite1, mutSite2, 0);
				// Frequency takes precedence. Pattern deviation decides only when the frequency
				// comparison returns 0.
				if(frequencyResult != 0)
				{
					return frequencyResult;
				}
				else if(patternDeviationResult != 0)
				{
					return patternDeviationResult;
				}
			}
			return 0;
		}

		/// <summary>
		/// The tolerance is relative. With 0.1, deviations of 0.95 and 1.0 give ratios of 0.95 and
		/// about 1.05, neither of which is below 0.9, so they compare as equal.
		/// </summary>
		private static int ComparePatternDeviation(IAQAnalysisResult mutSite1, IAQAnalysisResult mutSite2, double tolerance)
		{
			if (mutSite1 != null && mutSite2 != null &&
				mutSite1.FrequencyResult != null && mutSite2.FrequencyResult != null)
			{
				double deviationSite1 = mutSite1.FrequencyResult.PatternDeviation;
				double deviationSite2 = mutSite2.FrequencyResult.PatternDeviation;

				if (deviationSite1 == deviationSite2)
				{
					return 0;
				}
				else if (deviationSite2 == 0 && deviationSite1 > 0)
				{
					return 1;
				}
				else if (deviationSite2 == deviationSite1)
				{
					return 0;
				}
				else if (deviationSite1 == 0 && deviationSite2 > 0)
				{
					return -1;
				}
				else if (deviationSite2 / deviationSite1 < 1 - tolerance)
				{
					return 1;
				}
				else if (deviationSite1 / deviationSite2 < 1 - tolerance)
				{
					return -1;
				}
			}
			return 0;
		}

		private static int CompareFrequencies(MutationSiteAnalysisResult mutSite1, MutationSiteAnalysisResult mutSite2, double tolerance)
		{
			if (mutSite1 != null && mutSite2 != null)
			{
				decimal freqSite1 = mutSite1.GetMutationFrequency();
				decimal freqSite2 = mutSite2.GetMutationFrequency();

				// Zero is handled before division because decimal division by zero throws. A
				// positive frequency sorts ahead of a zero one.
				if (freqSite2 == 0 && freqSite1 > 0)
				{
					return -1;
				}
				else if (freqSite2 == freqSite1)
				{
					return 0;
				}
				else if (freqSite1 == 0 && freqSite2 > 0)
				{
					return 1;
				}
				else if (freqSite2 / freqSite1 < 1 - (decimal)tolerance)
				{
					return -1;
				}
				else if (freqSite1 / freqSite2 < 1 - (decimal)tolerance)
				{
					return 1;
				}
			}
			return 0;
		}
		#endregion
	}
}
