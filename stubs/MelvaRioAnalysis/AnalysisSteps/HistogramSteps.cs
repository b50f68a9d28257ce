// Stand-in for the host's analysis library (not the real host): the steps that fit the theoretical
// histogram to the measured peaks. They work on the histogram they are given and hand it on.
// DetermineUseOfPeaks picks the in-phase dispensations with an ideal and a real peak;
// CompensateTheoreticalHistogram multiplies the ideal peak of every A dispensation (in every
// alternative) by APeakAdjustmentFactor; ComputeScaleAndDropOff fits the measured peaks to the
// compensated peaks by least squares over the picked dispensations and gives every dispensation and
// alternative that scale (RLU of one base); the drop-off stays 0.
using System;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Exceptions;

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.DetermineUseOfPeaks
{
    public class DetermineUseOfPeaksInData
    {
        public DetermineUseOfPeaksInData(TheoreticalHistogram theoreticalHistogram, IPeakPropertiesProvider peakProperties)
        {
            TheoreticalHistogram = theoreticalHistogram;
            PeakProperties = peakProperties;
        }

        public TheoreticalHistogram TheoreticalHistogram { get; private set; }
        public IPeakPropertiesProvider PeakProperties { get; private set; }
    }

    public class DetermineUseOfPeaksParameters
    {
        public DetermineUseOfPeaksParameters(IDetermineUseOfPeaksDefaultParameterProvider defaultValues)
        {
        }
    }

    public class DetermineUseOfPeaksResult
    {
        public DetermineUseOfPeaksResult(bool[] scalePeaks, bool[] qualityPeaks)
        {
            ScalePeaks = scalePeaks;
            QualityPeaks = qualityPeaks;
        }

        /// <summary>Per dispensation: its peak scales the histogram.</summary>
        public bool[] ScalePeaks { get; private set; }
        /// <summary>Per dispensation: it lies in an in-phase region.</summary>
        public bool[] QualityPeaks { get; private set; }
    }

    public abstract class DetermineUseOfPeaksAnalysis
    {
        public static DetermineUseOfPeaksResult Calculate(DetermineUseOfPeaksInData inData, DetermineUseOfPeaksParameters parameters)
        {
            int n = inData.PeakProperties.SignalValues.Length;
            bool[] scalePeaks = new bool[n], qualityPeaks = new bool[n];
            foreach (SequenceRegion region in inData.TheoreticalHistogram.Regions)
            {
                for (int j = 0; j < region.Length; j++)
                {
                    int d = region.GetStartPosition() + j;
                    if (region is InPhaseRegion && d < n)
                    {
                        qualityPeaks[d] = true;
                        scalePeaks[d] = region[j].GetIdealIntensity() > 0 && Array.IndexOf(inData.PeakProperties.RealPeaks, d) >= 0;
                    }
                }
            }
            return new DetermineUseOfPeaksResult(scalePeaks, qualityPeaks);
        }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.CompensateTheoreticalHistogram
{
    public class CompensateTheoreticalHistogramInData
    {
        public CompensateTheoreticalHistogramInData(TheoreticalHistogram theoreticalHistogram)
        {
            TheoreticalHistogram = theoreticalHistogram;
        }

        public TheoreticalHistogram TheoreticalHistogram { get; private set; }
    }

    public class CompensateTheoreticalHistogramParameters
    {
        public CompensateTheoreticalHistogramParameters(ICompensateTheoreticalHistogramDefaultParameterProvider defaultValues)
        {
            APeakAdjustmentFactor = defaultValues.APeakReductionFactor;
        }

        public double APeakAdjustmentFactor { get; set; }
    }

    public class CompensateTheoreticalHistogramResult
    {
        public CompensateTheoreticalHistogramResult(TheoreticalHistogram compensatedTheoreticalHistogram)
        {
            CompensatedTheoreticalHistogram = compensatedTheoreticalHistogram;
        }

        public TheoreticalHistogram CompensatedTheoreticalHistogram { get; private set; }
    }

    public abstract class CompensateTheoreticalHistogramAnalysis
    {
        public static CompensateTheoreticalHistogramResult Calculate(CompensateTheoreticalHistogramInData inData, CompensateTheoreticalHistogramParameters parameters)
        {
            foreach (SequenceRegion region in inData.TheoreticalHistogram.Regions)
            {
                for (int j = 0; j < region.Length; j++)
                {
                    double factor = region[j].Nucleotide == 'A' ? parameters.APeakAdjustmentFactor : 1.0;
                    region[j].SetCompensatedIntensity(region[j].GetIdealIntensity() * factor);
                    foreach (TheoreticalAlternative alternative in region.TheoreticalAlternatives)
                    {
                        alternative[j] = alternative.GetIdealIntensity(j) * factor;
                    }
                }
            }
            return new CompensateTheoreticalHistogramResult(inData.TheoreticalHistogram);
        }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.ComputeScaleAndDropOff
{
    public class ComputeScaleAndDropOffInData
    {
        public ComputeScaleAndDropOffInData(TheoreticalHistogram compensatedTheoreticalHistogram, IPeakPropertiesProvider peakProperties, bool[] scalePeaks)
        {
            CompensatedTheoreticalHistogram = compensatedTheoreticalHistogram;
            PeakProperties = peakProperties;
            ScalePeaks = scalePeaks;
        }

        public TheoreticalHistogram CompensatedTheoreticalHistogram { get; private set; }
        public IPeakPropertiesProvider PeakProperties { get; private set; }
        public bool[] ScalePeaks { get; private set; }
    }

    public class ComputeScaleAndDropOffParameters
    {
        public ComputeScaleAndDropOffParameters(IComputeScaleAndDropOffDefaultParameterProvider defaultValues)
        {
        }
    }

    public class ComputeScaleAndDropOffResult
    {
        public ComputeScaleAndDropOffResult(TheoreticalHistogram compensatedTheoreticalHistogram)
        {
            CompensatedTheoreticalHistogram = compensatedTheoreticalHistogram;
        }

        public TheoreticalHistogram CompensatedTheoreticalHistogram { get; private set; }
    }

    public abstract class ComputeScaleAndDropOffAnalysis
    {
        /// <summary>Throws MelvaRioAnalysisException when no dispensation can scale the histogram.</summary>
        public static ComputeScaleAndDropOffResult Calculate(ComputeScaleAndDropOffInData inData, ComputeScaleAndDropOffParameters parameters)
        {
            Histogram signals = inData.PeakProperties.SignalValues;
            double products = 0, squares = 0;
            foreach (SequenceRegion region in inData.CompensatedTheoreticalHistogram.Regions)
            {
                for (int j = 0; j < region.Length; j++)
                {
                    int d = region.GetStartPosition() + j;
                    if (d < inData.ScalePeaks.Length && inData.ScalePeaks[d])
                    {
                        double compensated = region[j].GetCompensatedIntensity();
                        products += signals[d] * compensated;
                        squares += compensated * compensated;
                    }
                }
            }
            if (squares == 0)
            {
                throw new MelvaRioAnalysisException("No in-phase peak to scale the theoretical histogram by");
            }
            double scale = products / squares;
            foreach (SequenceRegion region in inData.CompensatedTheoreticalHistogram.Regions)
            {
                foreach (SequenceDispensation dispensation in region)
                {
                    dispensation.SetScaleFactor(scale);
                }
                foreach (TheoreticalAlternative alternative in region.TheoreticalAlternatives)
                {
                    alternative.SetScaleFactor(scale);
                }
            }
            return new ComputeScaleAndDropOffResult(inData.CompensatedTheoreticalHistogram);
        }
    }
}
