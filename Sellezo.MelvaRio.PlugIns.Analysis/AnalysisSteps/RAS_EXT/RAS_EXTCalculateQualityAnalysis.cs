/*
 * Runs the RAS_EXT quality checks over every out-of-phase region of an analysed pyrogram and
 * writes warnings and quality levels into each region's polymorphism result. Calculate first runs
 * the pyrogram-wide checks to get dispensation error and missing-peak positions, then walks the
 * regions in histogram order. For each region it runs the single-region checks, then the
 * re-analyze check, then the default-LOD check. The quality reached by the quality-window step is
 * carried from one region to the next. Results are stored in place on the histogram, which the
 * returned result object wraps.
 */
using System;
using System.Linq;
using System.Text;
using Sellezo.MelvaRio.Utils;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.VariablePositionCalculateQuality;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT.Properties;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;


namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT
{
    public abstract class RAS_EXTCalculateQualityAnalysis : AQCalculateQualityAnalysis
    {
		/// <summary>
		/// Entry point: the returned result wraps inData.AnalyzedTheoreticalHistogram, whose
		/// polymorphism results were updated in place by CalculateRAS_EXTQuality.
		/// </summary>
		public static RAS_EXTCalculateQualityResult Calculate(RAS_EXTCalculateQualityInData inData,
																RAS_EXTCalculateQualityParameters RAS_EXTParameters)
		{
			CalculateRAS_EXTQuality(inData, RAS_EXTParameters);

			return new RAS_EXTCalculateQualityResult(inData.AnalyzedTheoreticalHistogram);
		}

		/// <summary>
		/// Order matters here: the pyrogram-wide check must run first because its dispensation
		/// error positions, and the missing-peak flags, are inputs to every per-region check.
		/// </summary>
		protected static void CalculateRAS_EXTQuality(RAS_EXTCalculateQualityInData inData,
														RAS_EXTCalculateQualityParameters RAS_EXTParameters)
		{
			int[] dispErrorPositions;

			CalculateQualityAnalysis.CallCheckPyrogramQuality(inData, RAS_EXTParameters, inData.RealPeaks, out dispErrorPositions);

			bool[] missingPeakPositions = GetMissingPeakPositions(inData, RAS_EXTParameters);

			// Seeded as FAILED for the first region; each processed region then overwrites it with
			// its quality-window step quality, so the result depends on region order.
			Quality previousRefPatternQuality = Quality.FAILED;

			foreach (SequenceRegion sRegion in inData.AnalyzedTheoreticalHistogram.Regions)
			{
				// Only out-of-phase regions are checked; all other region types are skipped.
				OutOfPhaseRegion variableRegion = sRegion as OutOfPhaseRegion;
				if (variableRegion != null)
				{
					CalculateQualityOnSingleRegion(variableRegion, inData, RAS_EXTParameters, dispErrorPositions, missingPeakPositions, ref previousRefPatternQuality);
					// Runs after the single-region checks because it only acts when the quality is
					// still exactly ACCEPTABLE once those checks have added their warnings.
					CalculateReAnalyzeQuality(variableRegion, RAS_EXTParameters);
					CalculateDefaultLODWarning(variableRegion);
				}
			}
		}

		/// <summary>
		/// Calculates the quality checks on a polymorphism region.
		/// </summary>
		/// <param name="variableRegion">Variable position region</param>
		protected static void CalculateQualityOnSingleRegion(OutOfPhaseRegion variableRegion, 
															 RAS_EXTCalculateQualityInData inData,
															 RAS_EXTCalculateQualityParameters RAS_EXTParameters,
															 int[] dispErrorPositions,
															 bool[] missingPeakPositions,
															 ref Quality previousRefPatternQuality)
		{
			// Regions whose polymorphism has no result yet, or whose result already failed against
			// control bead, normalisation or reference pattern, get no further checks.
			Polymorphism polyOfTheRegion = RAS_EXTUtils.GetPolymorphismOfTheRegion(variableRegion);

			// Only if we already have quality resutl object and the analysis was not failed againts normalisation or control bead
			if(	(polyOfTheRegion != null) && 
				(polyOfTheRegion.AnalysisResult != null) && 
				(polyOfTheRegion.AnalysisResult.Quality.Quality != Quality.FAILED_AGAINST_CONTROLBEAD) &&
				(polyOfTheRegion.AnalysisResult.Quality.Quality != Quality.FAILED_AGAINST_NORMALISATION) &&
				(polyOfTheRegion.AnalysisResult.Quality.Quality != Quality.FAILED_AGAINST_REFPATT))
			{
				// Seeds the quality with ACCEPTABLE so the warning calls below have a level to add
				// to.
				polyOfTheRegion.AnalysisResult.Quality.AddQuality(Quality.ACCEPTABLE);

				CalculateRLUQuality(polyOfTheRegion, variableRegion, RAS_EXTParameters);
				
				CalculateWidePeaksQuality(polyOfTheRegion, inData.PeakWidths, inData.QualityPeaks, RAS_EXTParameters);				
				
				// Baseline drift quality
				CalculateOverallBaseLineDriftQualityForVarPos(inData, polyOfTheRegion, variableRegion, RAS_EXTParameters);

				//• InitialSubstratePeakHeight
				CalculateInitialSubstratePeakHeightForVarPos(inData, RAS_EXTParameters, polyOfTheRegion);

				//• QualityWindow quality
				Quality stepDispensationQuality;
				Quality bestNotAllowedQuality;
				// stepDispensationQuality is handed back through the caller's ref so the next
				// region sees it as previousRefPatternQuality.
				CalculateQualityWindowQuality(inData, polyOfTheRegion, variableRegion, missingPeakPositions, previousRefPatternQuality, RAS_EXTParameters, out bestNotAllowedQuality, out stepDispensationQuality);
				previousRefPatternQuality = stepDispensationQuality;

				// Preceeding peaks quality calculation
				CalculatePreceedingPeaksQuality(inData, polyOfTheRegion, variableRegion, dispErrorPositions, missingPeakPositions, RAS_EXTParameters);

				// inDel homopolymer warning
				CalculateInDelHomopolymerWarning(inData, RAS_EXTParameters, polyOfTheRegion);

				// Signal to noise warning
				Quality bestNotAllowedSNQuality;
				// The signal-to-noise check applies only to SNP polymorphisms; other polymorphism
				// types skip it.
				if (polyOfTheRegion is SNP)
				{
					bestNotAllowedSNQuality = Quality.ACCEPTABLE;
					CalculateSNPSignalToNoiseQuality(polyOfTheRegion as SNP, variableRegion, inData.RealPeakLevel, ref bestNotAllowedSNQuality, RAS_EXTParameters);
				}

				// Pattern check
				Quality regionPatternQuality = CalculatePatternQuality(polyOfTheRegion, RAS_EXTParameters);

				// Normalization check
				Quality regionNormalizationQuality = Quality.ACCEPTABLE;
				// The normalization check runs only for constant-sum regions; for other regions
				// the ACCEPTABLE default takes part in the comparison below.
				if (variableRegion is ConstantSumRegion)
				{
					regionNormalizationQuality = CalculateNormalizationQuality(polyOfTheRegion, variableRegion, RAS_EXTParameters);
				}

				// don't care about normalization check if pattern check has failed
				Quality bestRegionQuality = regionPatternQuality > regionNormalizationQuality ? regionPatternQuality : regionNormalizationQuality;

				// bestRegionQuality holds whichever of the pattern and normalization qualities has
				// the higher enum value, and is passed by ref into the SPF check.
				CalculateRAS_EXTPolymorphismSpf(polyOfTheRegion, variableRegion, inData.SignalValues, ref bestRegionQuality, RAS_EXTParameters);
			}
		}

		/// <summary>
		/// For each dispensation of the region, compares the expected normalized peak with the
		/// measured signal, scales the gap by the interpolated tolerance, and collects uncertain
		/// and failed positions into two messages. Returns ACCEPTABLE without touching the result
		/// when either combination is null.
		/// </summary>
		protected static Quality CalculateRegionPolymorphismSpf(Polymorphism polyOfTheRegion,
														PolymorphismAnalysisResult analysisResult,
														OutOfPhaseRegion region,
														TheoreticalAlternative resultCombination,
														TheoreticalAlternative normalizedResultCombination,
														Histogram signalValues,
														ref Quality bestNotAllowedQuality,
														RAS_EXTCalculateQualityParameters parameters)
		{
			Quality returnQuality = Quality.ACCEPTABLE;
			double regionSPF = 0.0;

			// Start position for current region
			int pos = region.GetStartPosition();

			// Both combinations are needed: resultCombination supplies the expected height used to
			// look up tolerances, and normalizedResultCombination supplies the value compared with
			// the signal.
			if ((normalizedResultCombination != null) &&
				(resultCombination != null))
			{
				SequenceDispensation dispensation;

				// Counts of positions flagged as too little or too much signal; they are filled by
				// CheckAndSetDispensationWarnings and decide spfType below.
				int insufficientPeaksFound = 0;
				int excessPeaksFound = 0;

				StringBuilder builderUncertain = new StringBuilder();
				StringBuilder builderFailed = new StringBuilder();

				builderUncertain.Append(RAS_EXTWarningMessages.UncertainPolymorphismPeak + " ");
				builderFailed.Append(RAS_EXTWarningMessages.FailedPolymorphismPeak + " ");


				// Check each peak position in region up to the length of whichever is shorter(theoretical forward and mutation pattern)  
				for (int posInRegion = 0; posInRegion < normalizedResultCombination.Length; ++posInRegion)
				{
					// The loop is bounded by normalizedResultCombination.Length, so
					// resultCombination and the region must have at least that many entries.
					// Rounding to four places keeps floor and ceiling stable for near-integer
					// heights.
					double normalTheoPeakSign = Math.Round(resultCombination[posInRegion], 4);
					// Reset for each position so that a zero tolerance leaves this position with
					// an SPF of 0.
					regionSPF = 0.0;

					// pos indexes signalValues by absolute position in the pyrogram, starting at
					// the region start, while posInRegion indexes the region and combinations.
					dispensation = region[posInRegion];

					// Positive/Negative spfs for peaks (lower/higher tolerance based on the neighboring peak,
					// Lower tolerance is used when SPF value is > 0 (less SPF) and higher tolerance is used when SPF value is < 0 (more SPF))
					double currentPeakSpf = (normalizedResultCombination[posInRegion] - signalValues[pos]) / dispensation.GetScaleFactor();

					// Linear interpolation between the tolerances of the two neighbouring integer
					// peak heights. Example: height 1.3 gives floor 1 and ceiling 2, so tolerance
					// = t(1) + 0.3 × (t(2) − t(1)); for a whole height floor equals ceiling and
					// the value is simply t(n).
					double lowerPeakFloor = parameters.GetLowerPeakErrorTolerance(Math.Floor(normalTheoPeakSign));
					double lowerPeakCeiling = parameters.GetLowerPeakErrorTolerance(Math.Ceiling(normalTheoPeakSign));
					double lowerPeakErrorTolerance = lowerPeakFloor + (normalTheoPeakSign - Math.Floor(normalTheoPeakSign)) * (lowerPeakCeiling - lowerPeakFloor);

					double higherPeakFloor = parameters.GetHigherPeakErrorTolerance(Math.Floor(normalTheoPeakSign));
					double higherPeakCeiling = parameters.GetHigherPeakErrorTolerance(Math.Ceiling(normalTheoPeakSign));
					double higherPeakErrorTolerance = higherPeakFloor + (normalTheoPeakSign - Math.Floor(normalTheoPeakSign)) * (higherPeakCeiling - higherPeakFloor);

					// A positive value means the measured signal is below the expected peak, so
					// the lower tolerance is used; zero or negative uses the higher tolerance. A
					// tolerance of zero or less leaves regionSPF at 0.
					if (currentPeakSpf > 0)
					{
						if(lowerPeakErrorTolerance>0)
						regionSPF = Math.Abs(currentPeakSpf)/lowerPeakErrorTolerance;
					}
					else
					{
						if(higherPeakErrorTolerance>0)
						regionSPF = Math.Abs(currentPeakSpf)/higherPeakErrorTolerance;
					}
					
					ValuePair<double, double> polymorphismSpfLimits = parameters.PolymorphismSpfLimits;
					// For InDel polymorphisms both SPF limits are multiplied by
					// SurroundingSpfInDelFactor before the check.
					if (polyOfTheRegion is InDel)
					{
						polymorphismSpfLimits.Value1 *= parameters.SurroundingSpfInDelFactor;
						polymorphismSpfLimits.Value2 *= parameters.SurroundingSpfInDelFactor;
					}
					VariablePositionCalculateQualityAnalysis.CheckAndSetDispensationWarnings(polymorphismSpfLimits.Value1,polymorphismSpfLimits.Value2,
																					pos, regionSPF, builderUncertain, builderFailed,
																					ref insufficientPeaksFound, ref excessPeaksFound, true);
					// Advances the absolute pyrogram position in step with posInRegion.
					pos++;
				}

				builderUncertain.Append(".");
				builderFailed.Append(".");

				string msgUncertain = builderUncertain.ToString();
				string msgFailed = builderFailed.ToString();

				// NEGATIVE/POSITIVE SPF
				int spfType = -1;
				// spfType stays −1 when no position was flagged, becomes 0 when only insufficient
				// peaks were found, and 1 when any excess peak was found; excess wins when both
				// occur.
				if (insufficientPeaksFound > 0)
				{
					spfType = 0;
				}
				if (excessPeaksFound > 0)
				{
					spfType = 1;
				}

				// NEGATIVE/POSITIVE SPF
				returnQuality = VariablePositionCalculateQualityAnalysis.AddWarningAtPosition(analysisResult.Quality,
														spfType,
														new ValuePair<double, double>(-0.5, 0.5),
														msgUncertain,
														msgFailed,
														WarningSeverity.UNCERTAIN,
														WarningType.ERROR,
														true, false,
														parameters.SaveIgnoredWarnings, ref bestNotAllowedQuality);
			}
			return returnQuality;
		}

		/// <summary>
		/// Runs the SPF check once for each AQRegionResult of the region; when several exist, the
		/// quality from the last one is returned. Regions with no results return ACCEPTABLE.
		/// </summary>
		protected static Quality CalculateRAS_EXTPolymorphismSpf(Polymorphism polyOfTheRegion,
														         OutOfPhaseRegion region,
														         Histogram signalValues,
														         ref Quality bestNotAllowedQuality,
														         RAS_EXTCalculateQualityParameters parameters)
		{
			Quality returnQuality = Quality.ACCEPTABLE;

			if (region.RegionResults != null)
			{
				foreach (IRegionResult result in region.RegionResults)
				{
					if (result is AQRegionResult)
					{
						returnQuality = CalculateRegionPolymorphismSpf(polyOfTheRegion,
														   polyOfTheRegion.AnalysisResult,
														   region,
														   result.ResultCombination,
														   result.NormalizedResultCombination,
														   signalValues,
														   ref bestNotAllowedQuality,
														   parameters);
					}
				}
			}
			return returnQuality;
		}

		#region SNR

		/// <summary>
		/// Signal-to-noise ratio is the region's average scale factor divided by the real peak
		/// level, e.g. 0.5 / 2.0 = 0.25, checked against PolymorphismSignalToNoiseLimits. A peak
		/// level of 0 makes the ratio infinite.
		/// </summary>
		private static Quality CalculateSNPSignalToNoiseQuality(SNP snpOfTheRegion,
													 OutOfPhaseRegion snpRegion,
													 double realPeakLevel,
													 ref Quality bestNotAllowedQuality,
													 AQCalculateQualityParameters parameters)
		{
			if ((snpOfTheRegion.AnalysisResult != null) &&
				(snpOfTheRegion.AnalysisResult is AQAnalysisResult))
			{
				double mutationPeakSF = snpRegion.GetAverageScaleFactor();
				double ratio = mutationPeakSF / realPeakLevel;

				// With IgnoreLowSignalToNoiseRatio set, the warning is still added, but into a
				// throwaway best-quality value, so the caller's bestNotAllowedQuality is left
				// unchanged.
				if (parameters.IgnoreLowSignalToNoiseRatio)
				{
					Quality tempBestNotAllowedQuality = Quality.ACCEPTABLE;
					return VariablePositionCalculateQualityAnalysis.AddWarningAtPosition(snpOfTheRegion.AnalysisResult.Quality,
															 ratio,
															 parameters.PolymorphismSignalToNoiseLimits,
															 RAS_EXTWarningMessages.UncertainSignalToNoiseInPolymorphism,
															 RAS_EXTWarningMessages.FailedSignalToNoiseInPolymorphism,
															 WarningSeverity.UNCERTAIN,
															 WarningType.ERROR,
															 false,
															 false,
															 parameters.SaveIgnoredWarnings,
															 ref tempBestNotAllowedQuality);
				}
				else
				{
					return VariablePositionCalculateQualityAnalysis.AddWarningAtPosition(snpOfTheRegion.AnalysisResult.Quality,
															 ratio,
															 parameters.PolymorphismSignalToNoiseLimits,
															 RAS_EXTWarningMessages.UncertainSignalToNoiseInPolymorphism,
															 RAS_EXTWarningMessages.FailedSignalToNoiseInPolymorphism,
															 WarningSeverity.UNCERTAIN,
															 WarningType.ERROR,
															 false,
															 false,
															 parameters.SaveIgnoredWarnings,
															 ref bestNotAllowedQuality);
				}
			}
			return Quality.ACCEPTABLE;
		}

		#endregion

		#region Full length analysis

		/// <summary>
		/// Calculation of Re-Analyze quality warning
		/// </summary>
		/// <param name="mutationRegion"></param>
		/// <returns></returns>
		protected static Quality CalculateReAnalyzeQuality(OutOfPhaseRegion mutationRegion, RAS_EXTCalculateQualityParameters parameters)
		{
			// Flags mutant or potential-mutant calls whose frequency is close to the limit of
			// detection. This only happens while the quality is still exactly ACCEPTABLE.
			Polymorphism polyOfTheRegion = RAS_EXTUtils.GetPolymorphismOfTheRegion(mutationRegion);

			if ((polyOfTheRegion != null) &&
				(polyOfTheRegion.AnalysisResult != null) &&
				(polyOfTheRegion.AnalysisResult is MutationSiteAnalysisResult))
			{
				if (polyOfTheRegion.AnalysisResult.Quality.Quality == Quality.ACCEPTABLE)
				{
					bool isMutantOrPotentialMutantResult = false;
					MutationSiteAnalysisResult mutationSiteAnalysisResult = (polyOfTheRegion.AnalysisResult as MutationSiteAnalysisResult);
					if (mutationSiteAnalysisResult != null)
					{
						isMutantOrPotentialMutantResult = mutationSiteAnalysisResult.Result == MutationSiteResultFlag.Mutation ||
							mutationSiteAnalysisResult.Result == MutationSiteResultFlag.PotentialMutation;
					}

					if (isMutantOrPotentialMutantResult)
					{
						// A missing LOD counts as 0, so the threshold becomes ReAnalyzationLimit ×
						// 100 alone.
						double lod = mutationSiteAnalysisResult.GetMutationLoD() != null ? (double)mutationSiteAnalysisResult.GetMutationLoD().LodValue : 0;
						double frequency = (double)mutationSiteAnalysisResult.GetMutationFrequency();

						// Threshold example: LOD 0.05 and limit 0.02 give (0.05 + 0.02) × 100 = 7,
						// so a frequency of 6 raises the warning and 7 does not.
						if (lod >= 0 && frequency < (lod + parameters.ReAnalyzationLimit) * 100)
						{
							// The fixed value 1.0 lies inside the range 0.5 to 1.5, and the same
							// message is passed for both severities, so the low-frequency message
							// is what gets recorded.
							return VariablePositionCalculateQualityAnalysis.AddWarningAtPosition(polyOfTheRegion.AnalysisResult.Quality,
							                        1.0,
							                        new ValuePair<double, double>(0.5, 1.5),
													RAS_EXTWarningMessages.UncertainDueToLowFrequency, 
													RAS_EXTWarningMessages.UncertainDueToLowFrequency, 
													WarningSeverity.UNCERTAIN, 
													WarningType.ERROR,
													true, false,
													parameters.SaveIgnoredWarnings);
						}
					}
				}
			}
			return Quality.ACCEPTABLE;
		}
		#endregion


		#region Full length analysis

		/// <summary>
		/// Calculation of normalization quality warning
		/// </summary>
		/// <param name="polyOfTheRegion"></param>
		/// <returns></returns>
		protected static Quality CalculateNormalizationQuality(Polymorphism polyOfTheRegion, OutOfPhaseRegion variableRegion, AQCalculateQualityParameters parameters)
		{
			if ((polyOfTheRegion.AnalysisResult != null) &&
				(polyOfTheRegion.AnalysisResult is MutationSiteAnalysisResult))
			{
				// Compares the scale factor of the mutation result with the region's average scale
				// factor.
				double averageTheoreticalPeakScaling = ((MutationSiteAnalysisResult)polyOfTheRegion.AnalysisResult).ScaleFactor;
				double averageRegionPeakScaling = variableRegion.GetAverageScaleFactor();

				double scalingRatio = averageTheoreticalPeakScaling / averageRegionPeakScaling;

				// Folds the ratio into 0 to 1 so that deviations in either direction are checked
				// alike: 0.8 / 1.0 and 1.0 / 0.8 (1.25) both end up as 0.8. A region average of 0
				// gives an infinite ratio, which folds to 0.
				if( scalingRatio > 1 )
				{
					scalingRatio = 1 / scalingRatio;
				}

				return VariablePositionCalculateQualityAnalysis.AddWarningAtPosition(polyOfTheRegion.AnalysisResult.Quality,
				                        scalingRatio,
				                        parameters.GetStringencyAdaptedNormalizationLimits(),
				                        RAS_EXTWarningMessages.UncertainNormalizationQuality,
				                        RAS_EXTWarningMessages.FailedNormalizationQuality,
				                        WarningSeverity.UNCERTAIN,
				                        WarningType.ERROR,
				                        false, false,
										parameters.SaveIgnoredWarnings);

			}
			return Quality.ACCEPTABLE;
		}
		#endregion

		/// <summary>
		/// Checks the pattern deviation of the frequency result against the stringency-adapted
		/// pattern limits; results that are not mutation-site results return ACCEPTABLE.
		/// </summary>
		protected static Quality CalculatePatternQuality(Polymorphism polyOfTheRegion, AQCalculateQualityParameters parameters)
		{
			if ((polyOfTheRegion.AnalysisResult != null) &&
				(polyOfTheRegion.AnalysisResult is MutationSiteAnalysisResult))
			{
				return VariablePositionCalculateQualityAnalysis.AddWarningAtPosition(polyOfTheRegion.AnalysisResult.Quality,
				                        ((MutationSiteAnalysisResult)polyOfTheRegion.AnalysisResult).FrequencyResult.PatternDeviation,
				                        parameters.GetStringencyAdaptedPatternLimits(),
				                        RAS_EXTWarningMessages.UncertainPatternQuality,
				                        RAS_EXTWarningMessages.FailedPatternQuality,
				                        WarningSeverity.UNCERTAIN,
				                        WarningType.ERROR,
				                        true, false,
										parameters.SaveIgnoredWarnings);
			}
			return Quality.ACCEPTABLE;
		}

		/// <summary>
		/// Calculation of Default LOD quality warning
		/// </summary>
		/// <param name="mutationRegion"></param>
		/// <returns></returns>
		protected static Quality CalculateDefaultLODWarning(OutOfPhaseRegion mutationRegion)
		{
			// Unlike the re-analyze check, this runs whatever the current quality is, for any
			// mutant or potential-mutant call.
			Polymorphism polyOfTheRegion = RAS_EXTUtils.GetPolymorphismOfTheRegion(mutationRegion);

			if ((polyOfTheRegion != null) &&
				(polyOfTheRegion.AnalysisResult != null) &&
				(polyOfTheRegion.AnalysisResult is MutationSiteAnalysisResult))
			{
				bool isMutantOrPotentialMutantResult = false;
				MutationSiteAnalysisResult mutationSiteAnalysisResult = (polyOfTheRegion.AnalysisResult as MutationSiteAnalysisResult);
				if (mutationSiteAnalysisResult != null)
				{
					isMutantOrPotentialMutantResult = mutationSiteAnalysisResult.Result == MutationSiteResultFlag.Mutation ||
						mutationSiteAnalysisResult.Result == MutationSiteResultFlag.PotentialMutation;
				}

				if (isMutantOrPotentialMutantResult)
				{
					LOD lod = mutationSiteAnalysisResult.GetMutationLoD();
					// A null LOD counts as not default, so no warning is added.
					bool isDefaultLOD = lod != null ? lod.IsDefaultLOD : false;
					
					if (isDefaultLOD)
					{
						// The final argument is fixed to true here, where the other checks pass
						// parameters.SaveIgnoredWarnings.
						return VariablePositionCalculateQualityAnalysis.AddWarningAtPosition(polyOfTheRegion.AnalysisResult.Quality,
																1.0,
																new ValuePair<double, double>(0.5, 1.5),
																RAS_EXTWarningMessages.DefaultLODValueUsed, 
																RAS_EXTWarningMessages.DefaultLODValueUsed, 
																WarningSeverity.UNCERTAIN, 
																WarningType.ERROR,
																true, false, true);
					}
				}
			}
			return Quality.ACCEPTABLE;
		}
    }
}
