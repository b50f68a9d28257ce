/*
 * Implements the RAS_EXT frequency step; Calculate delegates to CalculateFrequencies.
 * CalculateFrequencyUsingMutationDisps fits the mutant level of a two-allele variable region with
 * a grid search. It compares observed peak volumes against mixtures of the wild-type and mutant
 * theoretical patterns, then stores the best combination on the region and the frequencies in
 * alleleFrequencyResult. EvaluateMutationSite compares allele frequencies with per-mutation limits
 * of detection from the assay setup. It labels the site WildType, PotentialMutation or Mutation
 * and records the mutation id.
 */
using System;
using System.Linq;

using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.PolymorphismCalculation;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT
{
    public partial class RAS_EXTCalculateFrequencyAnalysis : FrequencyCalculationAnalysis
    {
        #region Public Methods
        public static RAS_EXTCalculateFrequencyResult Calculate(IRAS_EXTCalculateFrequencyInData inData, RAS_EXTCalculateFrequencyParameters parameters)
        {
            return CalculateFrequencies(inData, parameters);
        }
        
        public static double CalculateFrequencyUsingMutationDisps(VariableSumRegion region, Histogram signalValues, Histogram signalToNoiseValues, IRAS_EXTCalculateFrequencyInData inData, RAS_EXTCalculateFrequencyParameters parameters, string s2a, int variableRegionIdx, out FrequencyResult alleleFrequencyResult)
        {
            double volume;
            // The adjusted volume is used only in the return value, as a ratio to the region's
            // peak sum.
            PolymorphismCalculationAnalysis.GetSignalToNoiseAdjustedSignalValues(signalValues, signalToNoiseValues, parameters, out volume);
            var alternatives = region.TheoreticalAlternatives;
            // The scaled alternatives build the final combination. The normalised ones are the
            // reference patterns for fitting.
            var optTARArr = PolymorphismCalculationAnalysis.GetCompensatedAndScaledTheoreticalAlternatives(alternatives);
            var normTARArr = PolymorphismCalculationAnalysis.GetCompensatedAndNormalizedTheoreticalAlternatives(alternatives);

            alleleFrequencyResult = new FrequencyResult();
            // Only two alternatives are handled. Any other count returns 0.0, leaving
            // alleleFrequencyResult empty and the region without a result.
            if (optTARArr.Length == 2)
            {
                //Get wild type and mutant alternatives
                int wildTypeIdx = 0;
                double[] frequencies = null;
                // The wild type is the alternative whose VariablePositions equals the setup's wild
                // type for this region. If none matches, alternative 0 is treated as wild type.
                for (var alternativeIdx = 0; alternativeIdx < optTARArr.Length; alternativeIdx++)
                {
                    if (optTARArr[alternativeIdx].VariablePositions == inData.AssaySetup.GetWildType(s2a, variableRegionIdx))
                    {
                        wildTypeIdx = alternativeIdx;
                        break;
                    }
                }
                int mutantIdx = (wildTypeIdx == 1) ? 0 : 1;
                TheoreticalAlternative mutantTar = normTARArr[mutantIdx];
                TheoreticalAlternative wildtypeTar = normTARArr[wildTypeIdx];

                bool[] isValidDispensation = new bool[signalValues.Length];
                int idx = 0;
                foreach (SequenceDispensation dispensation in region)
                {
                    isValidDispensation[idx] = true;
                    idx++;
                }

                TheoreticalCombination results = null;
                double minError = double.NaN;
                // If the pattern length does not match the signal count, 0.0 is returned and
                // nothing is recorded.
                if (signalValues.Length == mutantTar.Length)
                {
                    double minValue = double.MaxValue;
                    double minMutationLevel = 0;

                    // find min Error
                    for (var i = 0; i <= 1000; i++)
                    {
                        // Tries mutant levels from 0 to 1 in steps of 0.001, which is 1001
                        // candidates. It keeps the level with the smallest root-mean-square
                        // relative residual.
                        var m = i / 1000.0;
                        minError = 0; var err = 0.0; var valuesUsed = 0;                        

                        for (var j = 0; j < signalValues.Length; j++)
                        {
                            if (isValidDispensation[j])
                            {
                                var apeakVolume = signalValues[j] / mutantTar.GetScaleFactor();
                                // The divisor is at least 1, so very small peaks do not inflate
                                // their relative error.
                                var spV = Math.Max(apeakVolume, 1);
                                double divBase = 1.0;
                                // Positions where only the mutant pattern expects signal count
                                // double. For example, volume 0.5 with mutant 1, wild type 0 and m
                                // 0.4 gives (0.1/1*2)² = 0.04.
                                if (mutantTar[j] > 0 && wildtypeTar[j] == 0)
                                {
                                    divBase = 2.0;
                                }
                                err += Math.Pow((apeakVolume - (mutantTar[j] * m + wildtypeTar[j] * (1 - m))) / spV * divBase, 2);
                                valuesUsed++;
                            }
                        }
                        minError = Math.Sqrt(err / valuesUsed);

                        // A strict comparison keeps the lowest level among equal errors.
                        if (minError < minValue)
                        {
                            minMutationLevel = m;
                            minValue = minError;
                        }
                    }

                    minError = minValue;

                    frequencies = new double[2];
                    frequencies[wildTypeIdx] = 1.0 - minMutationLevel;
                    frequencies[mutantIdx] = minMutationLevel;

                    results = new TheoreticalCombination(optTARArr, frequencies);
                }
                else
                {
                    return 0.0;
                }

                // The same combination is passed as both arguments of the region result.
                region.RegionResults.Add(new AQRegionResult(results, results));
                TransferResult(alternatives, alleleFrequencyResult, minError, frequencies);
                return volume / region.GetPeakSum();
            }
            
            return 0.0;
        }


        public static MutationSiteAnalysisResult EvaluateMutationSite(FrequencyResult frequencyResult, IRAS_EXTCalculateFrequencyInData inData, RAS_EXTCalculateFrequencyParameters parameters, string s2a, int polyIdx, double scaleFactor)
        {
            MutationSiteResultFlag mutationFlag = MutationSiteResultFlag.WildType;
            
            string mutationId = string.Empty;
            // Starts below every possible value, so the first non-wild-type allele with a LoD
            // always becomes the candidate.
            var maxMutFrequency = -1 * decimal.MaxValue;
            var lod = new LOD(-1);            

            foreach (var freq in frequencyResult)
            {                
                var wildType = string.Empty;
                if (inData.AssaySetup.UseFullS2a)
                {
                    wildType = inData.AssaySetup.GetWildTypeForFullS2a(s2a);
                }
                else
                {
                    wildType = inData.AssaySetup.GetWildType(s2a, polyIdx);
                }

                // If the setup has no wild type for this sequence, no site result is produced.
                if (wildType == null)
                {
                    return null;
                }
                
                // Only an allele that beats the highest frequency so far is checked. Flag and id
                // change only when that allele reaches its LoD, so a later, higher allele below
                // its LoD leaves earlier values in place.
                if (freq.Key != wildType && freq.Value > maxMutFrequency)
                {
                    maxMutFrequency = freq.Value;
                    LOD l = null;
                    if (inData.AssaySetup.UseFullS2a)
                    {
                        l = inData.AssaySetup.GetLoDForFullS2a(s2a, freq.Key);
                    }
                    else
                    {
                        l = inData.AssaySetup.GetLoD(s2a, polyIdx, freq.Key);
                    }
                    // The maximum has already been raised, so lower alleles that come after this
                    // one are still skipped.
                    if (l == null)
                    {
                        continue;
                    }

                    var id = string.Empty;
                    if (inData.AssaySetup.UseFullS2a)
                    {
                        id = inData.AssaySetup.GetMutationIdForFullS2a(s2a, freq.Key);
                    }
                    else
                    {
                        id = inData.AssaySetup.GetMutationId(s2a, polyIdx, freq.Key);
                    }
                    // With a LoD of 5 and a ReAnalyzationLimit of 2, a frequency of 6 is
                    // PotentialMutation, 7 or more is Mutation, and 4 changes nothing.
                    if (freq.Value >= l.LodValue)
                    {
                        if (freq.Value < l.LodValue + (decimal)parameters.ReAnalyzationLimit)
                        {
                            mutationFlag = MutationSiteResultFlag.PotentialMutation;
                        }
                        else
                        {
                            mutationFlag = MutationSiteResultFlag.Mutation;
                        }
                        lod = l;
                        mutationId = id;
                    }
                }
            }

            return new MutationSiteAnalysisResult(frequencyResult, mutationId, mutationFlag, inData.AssaySetup, scaleFactor);
        }
        #endregion Public Methods
    }
}
