/*
 * Holds the outcome of the RAS_EXT step chain for one mutation and adds views derived from the
 * step results that PerformSingleAnalysis filled in. Site lookups cast FrequencyCalculationResult
 * to the RAS_EXT frequency type and use its MutationSiteIdx. The sequence helpers read the parsed
 * S2A. GetIdealTheoreticalCombination overlays frequency-weighted intensities for out-of-phase
 * regions onto the plain ideal intensities. Several members dereference step results directly, so
 * the matching steps must have produced non-null results first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sellezo.MelvaRio.Analysis.AnalysisMethods;
using Sellezo.MelvaRio.Analysis.AnalysisMethods.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CreateTheoreticalHistogram;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT
{
	public class RAS_EXTAnalysisResult : AQAnalysisMethodResult, IRAS_EXTAnalysisResult
	{
		/// <summary>
		/// Empty constructor
		/// </summary>
		public RAS_EXTAnalysisResult()
		{
		}

		public RAS_EXTCalculateFrequencyResult RAS_EXTCalculateFrequencyResult{ get; set; }

		/// <summary>
		/// PerformAnalysis sets this to the site's MutationId when the site result is not wild
		/// type.
		/// </summary>
		public string MutationName{ get; set; }

		/// <summary>
		/// Puts the given text where the polymorphism sits: prefix "AC", postfix "T" and mutation
		/// "G" give "ACGT". Any later Polymorphism parts are left out, not appended.
		/// </summary>
		public string GetAlleleSequence(string mutation)
		{
			StringBuilder prefix = new StringBuilder(), postfix = new StringBuilder();
			bool isInPrefix = true;
			foreach (SubSequence subSequence in ParseSequenceAnalysisResult.ParsedS2A.SubSequences)
			{
				if (subSequence is Polymorphism)
				{
					isInPrefix = false;
				}
				else if (isInPrefix)
				{
					prefix.Append(subSequence.Representation);
				}
				else
				{
					postfix.Append(subSequence.Representation);
				}
			}
			return prefix.ToString() + mutation + postfix.ToString();
		}

		public override List<Quality> GetSiteQualites()
		{
			// Returns an empty list, so this result reports no per-site qualities.
			return new List<Quality>();
		}

		public virtual MutationSiteAnalysisResult GetMutationSiteResult()
		{
			// Returns null when the frequency step did not run, was not the RAS_EXT type, or found
			// no site (a negative index).
			RAS_EXTCalculateFrequencyResult siteResult = FrequencyCalculationResult as RAS_EXTCalculateFrequencyResult;
			if (siteResult != null && siteResult.MutationSiteIdx >= 0)
			{
				// The as cast also yields null when the site result is not a
				// MutationSiteAnalysisResult.
				return GetSiteResult(siteResult.MutationSiteIdx) as MutationSiteAnalysisResult;
			}
			else
			{
				return null;
			}
		}

		public virtual PolymorphismAnalysisResult GetGeneralResultOfMutationSite()
		{
			RAS_EXTCalculateFrequencyResult siteResult = FrequencyCalculationResult as RAS_EXTCalculateFrequencyResult;
			if (siteResult != null && siteResult.MutationSiteIdx >= 0)
			{
				// Unlike GetMutationSiteResult, this returns the site result without narrowing its
				// type.
				return GetSiteResult(siteResult.MutationSiteIdx);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Getting the Ideal Combination of polymorphisms
		/// </summary>
		/// <returns>A float array with the Ideal Combination of polymorphisms</returns>
		public float[] GetIdealTheoreticalCombination()
		{
			// Begins with one ideal intensity per dispensation of the uncompensated histogram.
			// Out-of-phase regions are overwritten below.
			List<float> idCombinations = new List<float>();
			if (CreateTheoreticalHistogramResult != null && FrequencyCalculationResult != null)
			{
				TheoreticalHistogram theoreticalHistogram = CreateTheoreticalHistogramResult.TheoreticalHistogram;
				foreach (SequenceDispensation dispensation in theoreticalHistogram)
				{
					idCombinations.Add((float)dispensation.GetIdealIntensity());
				}

				int idx = 0;
				// idx walks this histogram's regions alongside the create step's regions, so both
				// histograms must list their regions in the same order.
				foreach (SequenceRegion region in FrequencyCalculationResult.TheoreticalHistogram.Regions)
				{
					if (region is OutOfPhaseRegion)
					{
						// If the first polymorphism's result is not an AQAnalysisResult, the
						// frequencies stay zero.
						double[] frequency = new double[region.TheoreticalAlternatives.Length];
						Polymorphism firstPoly = RAS_EXTUtils.GetFirstPolyInRegion(region);
						if (firstPoly.AnalysisResult is AQAnalysisResult)
						{
							FrequencyResult freqRes = ((AQAnalysisResult)firstPoly.AnalysisResult).FrequencyResult;
							int i = 0;
							foreach (decimal freq in freqRes.Values)
							{
								frequency[i] = (double)freq;
								i++;
							}
						}
						TheoreticalCombination combination = new TheoreticalCombination(((SequenceRegion)CreateTheoreticalHistogramResult.TheoreticalHistogram.Regions[idx]).TheoreticalAlternatives, frequency);
						int pos = region.GetStartPosition();
						for (int i = 0; i < combination.Length; i++)
						{
							// Writes one value per combination position, starting at the region's
							// start position in the flat list.
							idCombinations[pos] = (float)combination.GetIdealIntensity(i);
							pos++;
						}
					}
					idx++;
				}
				float[] theoretics = new float[idCombinations.Count];
				idCombinations.CopyTo(theoretics);
				return theoretics;
			}
			// If either needed result is missing, an empty array is returned rather than null.
			return new float[0];
		}

		/// <summary>
		/// Getting the Sequence to Analyze (S2A)
		/// </summary>
		/// <returns>The S2A</returns>
		public string GetSequenceToAnalyze()
		{
			return ParseSequenceAnalysisResult.ParsedS2A.ToString();
		}

		/// <summary>
		/// Getting the Dispensation Order from theoretical Histogram
		/// </summary>
		public string GetDispensationOrder()
		{
            // Requires the frequency step to have produced a result.
            return FrequencyCalculationResult.TheoreticalHistogram.GetDispensationOrder();
		}
	}
}
