// Stand-in for the host's analysis library (not the real host): the initial steps of an analysis.
// ParseSequence parses the sequence to analyze; CreateTheoreticalHistogram builds its theoretical
// histogram along the well's nucleotide dispensations; MeasureBaseLine and PeakCharacterisation measure
// the trace: per nucleotide dispensation, baseline = the trace at its moment, peak = the highest trace
// value before the next nucleotide dispensation's moment less that baseline, noise = the standard
// deviation of the samples just before the moment.
using System;
using System.Collections.Generic;
using Sellezo.MelvaRio.Analysis.AnalysisMethods;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Utils;

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.ParseSequence
{
    public class ParseSequenceInData
    {
        public ParseSequenceInData(VarablePositionAnalysisMethodInData inData)
        {
            SequenceToAnalyze = inData.SequenceToAnalyze;
        }

        public string SequenceToAnalyze { get; private set; }
    }

    public class ParseSequenceParameters
    {
        public ParseSequenceParameters(IParseSequenceDefaultParameterProvider defaultValues)
        {
        }
    }

    public class ParseSequenceResult
    {
        public ParseSequenceResult(Sequence parsedS2A)
        {
            ParsedS2A = parsedS2A;
        }

        public Sequence ParsedS2A { get; private set; }
    }

    public abstract class ParseSequenceAnalysis
    {
        /// <summary>Throws SequenceConstraintException for a text that is no sequence to analyze.</summary>
        public static ParseSequenceResult Calculate(ParseSequenceInData inData, ParseSequenceParameters parameters)
        {
            return new ParseSequenceResult(new Sequence(inData.SequenceToAnalyze));
        }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.CreateTheoreticalHistogram
{
    public class CreateTheoreticalHistogramInData
    {
        public CreateTheoreticalHistogramInData(IRunDataProvider runData, Sequence parsedS2A)
        {
            DispOrder = runData.DispOrder;
            SequenceToAnalyze = parsedS2A;
        }

        public string DispOrder { get; private set; }
        public Sequence SequenceToAnalyze { get; private set; }
    }

    public class CreateTheoreticalHistogramParameters
    {
        public CreateTheoreticalHistogramParameters(ICreateTheoreticalHistogramDefaultParameterProvider defaultValues)
        {
        }
    }

    public class CreateTheoreticalHistogramResult
    {
        public CreateTheoreticalHistogramResult(TheoreticalHistogram theoreticalHistogram)
        {
            TheoreticalHistogram = theoreticalHistogram;
        }

        public TheoreticalHistogram TheoreticalHistogram { get; private set; }
    }

    public abstract class CreateTheoreticalHistogramAnalysis
    {
        public static CreateTheoreticalHistogramResult Calculate(CreateTheoreticalHistogramInData inData, CreateTheoreticalHistogramParameters parameters)
        {
            return new CreateTheoreticalHistogramResult(new TheoreticalHistogram(inData.SequenceToAnalyze, inData.DispOrder));
        }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.MeasureBaseLine
{
    public class MeasureBaseLineInData
    {
        public MeasureBaseLineInData(IRunDataProvider runData)
        {
            RunData = runData;
        }

        public IRunDataProvider RunData { get; private set; }

        /// <summary>The moments of the nucleotide dispensations (E and S dropped).</summary>
        public int[] GetNucleotideMoments()
        {
            List<int> moments = new List<int>();
            for (int i = 0; i < RunData.DispOrder.Length && i < RunData.DispMoments.Length; i++)
            {
                if ("ACGT".IndexOf(char.ToUpperInvariant(RunData.DispOrder[i])) >= 0)
                {
                    moments.Add(RunData.DispMoments[i]);
                }
            }
            return moments.ToArray();
        }
    }

    public class MeasureBaseLineParameters
    {
        public MeasureBaseLineParameters(IMeasureBaseLineDefaultParameterProvider defaultValues)
        {
            NoiseIntervalLength = defaultValues.DefaultIntervalLength;
        }

        /// <summary>Number of samples just before a moment that give the noise there.</summary>
        public int NoiseIntervalLength { get; set; }
    }

    public class MeasureBaseLineResult : IFilteredPyrogramProvider
    {
        public MeasureBaseLineResult(int[] dispensationIndices, double[] baseLineOffsets, double[] noiseLevels)
        {
            DispensationIndices = dispensationIndices;
            BaseLineOffsets = baseLineOffsets;
            NoiseLevels = noiseLevels;
        }

        public int[] DispensationIndices { get; private set; }
        public double[] BaseLineOffsets { get; private set; }
        public double[] NoiseLevels { get; private set; }
    }

    public abstract class MeasureBaseLineAnalysis
    {
        public static MeasureBaseLineResult Calculate(MeasureBaseLineInData inData, MeasureBaseLineParameters parameters)
        {
            double[] trace = inData.RunData.Intensities;
            int[] indices = AnalysisUtils.GetDispIndices(inData.GetNucleotideMoments(), inData.RunData.TimeStamps);
            double[] baseLine = new double[indices.Length];
            double[] noise = new double[indices.Length];
            for (int d = 0; d < indices.Length; d++)
            {
                int at = Math.Min(indices[d], trace.Length - 1);
                baseLine[d] = at >= 0 ? trace[at] : 0;
                int from = Math.Max(0, at - parameters.NoiseIntervalLength);
                if (at - from > 1)
                {
                    double mean = 0, squares = 0;
                    for (int i = from; i < at; i++) mean += trace[i];
                    mean /= at - from;
                    for (int i = from; i < at; i++) squares += (trace[i] - mean) * (trace[i] - mean);
                    noise[d] = Math.Sqrt(squares / (at - from - 1));
                }
            }
            return new MeasureBaseLineResult(indices, baseLine, noise);
        }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.PeakCharacterisation
{
    public class PeakCharacterisationInData
    {
        public PeakCharacterisationInData(IRunDataProvider runData, IFilteredPyrogramProvider baseLine)
        {
            RunData = runData;
            BaseLine = baseLine;
        }

        public IRunDataProvider RunData { get; private set; }
        public IFilteredPyrogramProvider BaseLine { get; private set; }
    }

    public class PeakCharacterisationParameters
    {
        public PeakCharacterisationParameters(IPeakCharacterisationDefaultParameterProvider defaultValues)
        {
            SignalToNoiseLimit = defaultValues.SignalToNoiseLimit;
        }

        public double SignalToNoiseLimit { get; set; }
    }

    public class PeakCharacterisationResult : IPeakPropertiesProvider
    {
        public Histogram SignalValues { get; internal set; }
        public Histogram SignalToNoiseValues { get; internal set; }
        public int[] RealPeaks { get; internal set; }
        public double RealPeakLevel { get; internal set; }
        public double[] PeakWidths { get; internal set; }
    }

    public abstract class PeakCharacterisationAnalysis
    {
        public static PeakCharacterisationResult Calculate(PeakCharacterisationInData inData, PeakCharacterisationParameters parameters)
        {
            double[] trace = inData.RunData.Intensities;
            int[] times = inData.RunData.TimeStamps;
            int[] starts = inData.BaseLine.DispensationIndices;
            double[] noise = inData.BaseLine.NoiseLevels;
            int n = starts.Length;
            double[] peaks = new double[n], signalToNoise = new double[n], widths = new double[n];
            List<int> realPeaks = new List<int>();
            double meanNoise = 0;
            for (int d = 0; d < n; d++)
            {
                int end = Math.Min(d + 1 < n ? starts[d + 1] : trace.Length, trace.Length);
                double baseLine = inData.BaseLine.BaseLineOffsets[d];
                int top = -1;
                for (int i = starts[d]; i < end; i++)
                {
                    if (top < 0 || trace[i] > trace[top]) top = i;
                }
                peaks[d] = top < 0 ? 0 : trace[top] - baseLine;
                int first = top, last = top;
                while (first > starts[d] && trace[first - 1] - baseLine >= peaks[d] / 2) first--;
                while (last >= 0 && last + 1 < end && trace[last + 1] - baseLine >= peaks[d] / 2) last++;
                widths[d] = top < 0 ? 0 : times[last] - times[first];
                signalToNoise[d] = noise[d] > 0 ? peaks[d] / noise[d] : (peaks[d] > 0 ? double.MaxValue : 0);
                if (signalToNoise[d] >= parameters.SignalToNoiseLimit) realPeaks.Add(d);
                meanNoise += noise[d] / n;
            }
            return new PeakCharacterisationResult
            {
                SignalValues = new Histogram(peaks),
                SignalToNoiseValues = new Histogram(signalToNoise),
                RealPeaks = realPeaks.ToArray(),
                RealPeakLevel = meanNoise * parameters.SignalToNoiseLimit,
                PeakWidths = widths
            };
        }
    }
}
