// Stand-in for the host's analysis library (not the real host): the result of an allele-quantification
// analysis: the results of its steps, and from them its sites and its regions' compensated histograms.
using System;
using System.Collections.Generic;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CompensateTheoreticalHistogram;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.ComputeScaleAndDropOff;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CreateTheoreticalHistogram;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.DetermineUseOfPeaks;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.MeasureBaseLine;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.ParseSequence;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.PeakCharacterisation;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Exceptions;

namespace Sellezo.MelvaRio.Analysis.AnalysisMethods.AQAnalysis
{
    public interface IAQAnalysisMethodResult : IAnalysisMethodResult
    {
        int GetNrOfRegions();
        /// <summary>Region <paramref name="regionIdx"/>'s peaks (RLU) as analysed: the found allele mix for an analysed out-of-phase region, else the compensated peaks times the scale.</summary>
        decimal[] GetRegionCompensatedTheoreticalHistograms(int regionIdx);
    }

    public class AQAnalysisMethodResult : IAQAnalysisMethodResult
    {
        public string AnalysisMethodName { get; set; }
        public Version AnalysisMethodVersion { get; set; }
        public MelvaRioException AnalysisException { get; set; }

        public ParseSequenceResult ParseSequenceAnalysisResult { get; set; }
        public CreateTheoreticalHistogramResult CreateTheoreticalHistogramResult { get; set; }
        public MeasureBaseLineResult MeasureBaseLineAnalysisResult { get; set; }
        public PeakCharacterisationResult PeakCharacterisationAnalysisResult { get; set; }
        public DetermineUseOfPeaksResult DetermineUseOfPeaksResult { get; set; }
        public CompensateTheoreticalHistogramResult CompensateTheoreticalHistogramResult { get; set; }
        public ComputeScaleAndDropOffResult ComputeScaleAndDropOffResult { get; set; }
        public FrequencyCalculationResult FrequencyCalculationResult { get; set; }
        public AQCalculateQualityResult CalculateQualityResult { get; set; }

        /// <summary>The result of polymorphism <paramref name="idx"/> (in sequence order) of the analysed histogram; null when none.</summary>
        public PolymorphismAnalysisResult GetSiteResult(int idx)
        {
            if (FrequencyCalculationResult != null)
            {
                int site = -1;
                foreach (SequenceRegion region in FrequencyCalculationResult.TheoreticalHistogram.Regions)
                {
                    foreach (SubSequence sub in region.Sequence.SubSequences)
                    {
                        if (sub is Polymorphism && ++site == idx)
                        {
                            return ((Polymorphism)sub).AnalysisResult;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>The quality of every analysed site.</summary>
        public virtual List<Quality> GetSiteQualites()
        {
            List<Quality> qualities = new List<Quality>();
            PolymorphismAnalysisResult site;
            for (int i = 0; (site = GetSiteResult(i)) != null; i++)
            {
                qualities.Add(site.Quality.Quality);
            }
            return qualities;
        }

        public int GetNrOfRegions()
        {
            TheoreticalHistogram histogram = GetAnalysedHistogram();
            return histogram != null ? histogram.Regions.Count : 0;
        }

        public decimal[] GetRegionCompensatedTheoreticalHistograms(int regionIdx)
        {
            TheoreticalHistogram histogram = GetAnalysedHistogram();
            if (histogram == null || regionIdx < 0 || regionIdx >= histogram.Regions.Count)
            {
                return new decimal[0];
            }
            SequenceRegion region = histogram.Regions[regionIdx];
            OutOfPhaseRegion outOfPhase = region as OutOfPhaseRegion;
            decimal[] peaks = new decimal[region.Length];
            for (int j = 0; j < region.Length; j++)
            {
                if (outOfPhase != null && outOfPhase.RegionResults.Count > 0)
                {
                    peaks[j] = (decimal)outOfPhase.RegionResults[outOfPhase.RegionResults.Count - 1].ResultCombination[j];
                }
                else
                {
                    peaks[j] = (decimal)(region[j].GetCompensatedIntensity() * region[j].GetScaleFactor());
                }
            }
            return peaks;
        }

        private TheoreticalHistogram GetAnalysedHistogram()
        {
            if (FrequencyCalculationResult != null)
            {
                return FrequencyCalculationResult.TheoreticalHistogram;
            }
            return ComputeScaleAndDropOffResult != null ? ComputeScaleAndDropOffResult.CompensatedTheoreticalHistogram : null;
        }
    }
}
