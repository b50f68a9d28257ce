using System.Collections.Generic;

using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT
{
    public partial class RAS_EXTCalculateFrequencyAnalysis
    {
        #region Private Methods

        /// <summary>
        /// Calculates the frequency of the mutation of the in data at its site: keeps the site region's
        /// alternatives of the site's wild type and of the mutation, fits them to the region's signals and
        /// gives the site's polymorphism the evaluated result.
        /// </summary>
        private static RAS_EXTCalculateFrequencyResult CalculateFrequencies(IRAS_EXTCalculateFrequencyInData inData, RAS_EXTCalculateFrequencyParameters parameters)
        {
            TheoreticalHistogram theoreticalHistogram = inData.TheoreticalHistogram;
            int siteIndex = inData.PolyIdx;
            VariableSumRegion region = RAS_EXTUtils.GetRegionIncludingSite(siteIndex, theoreticalHistogram) as VariableSumRegion;
            Polymorphism site = region != null ? RAS_EXTUtils.GetPolymorphismOfTheRegion(region) : null;
            if (site != null)
            {
                string wildType = inData.AssaySetup.GetWildType(inData.SequenceToAnalyze, siteIndex);
                string mutation = inData.AssaySetup.Mutations[inData.MutationId];
                List<TheoreticalAlternative> alternatives = new List<TheoreticalAlternative>();
                foreach (TheoreticalAlternative alternative in region.TheoreticalAlternatives)
                {
                    if (alternative.VariablePositions == wildType || alternative.VariablePositions == mutation)
                    {
                        alternatives.Add(alternative);
                    }
                }
                region.TheoreticalAlternatives = alternatives.ToArray();

                int start = region.GetStartPosition();
                double[] signals = new double[region.Length];
                double[] signalToNoise = new double[region.Length];
                for (int i = 0; i < region.Length; i++)
                {
                    signals[i] = inData.SignalValues[start + i];
                    signalToNoise[i] = inData.SignalToNoiseValues[start + i];
                }

                FrequencyResult frequencyResult;
                double scaleFactor = CalculateFrequencyUsingMutationDisps(region, new Histogram(signals), new Histogram(signalToNoise), inData, parameters, inData.SequenceToAnalyze, siteIndex, out frequencyResult);
                site.AnalysisResult = EvaluateMutationSite(frequencyResult, inData, parameters, inData.SequenceToAnalyze, siteIndex, scaleFactor);
            }
            return new RAS_EXTCalculateFrequencyResult(theoreticalHistogram, siteIndex);
        }

        /// <summary>
        /// Puts each alternative's allele with its frequency into the frequency result, and the fit
        /// error as its pattern deviation.
        /// </summary>
        private static void TransferResult(TheoreticalAlternative[] alternatives, FrequencyResult frequencyResult, double error, double[] frequencies)
        {
            for (int i = 0; i < alternatives.Length; i++)
            {
                frequencyResult[alternatives[i].VariablePositions] = (decimal)frequencies[i];
            }
            frequencyResult.PatternDeviation = error;
        }

        #endregion Private Methods
    }
}
