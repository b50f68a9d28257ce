// Stand-in for the host's analysis library (not the real host): the quality calculation bases. A check
// compares a value with (check, fail) limits, adds the matching warning and lowers the quality. Of the
// host's own checks only the RLU check is made (a region's single-base signal against RluCutoffLimits);
// the others (pyrogram, wide peaks, baseline drift, substrate peak, quality window, preceding peaks,
// in/del homopolymer) leave the quality as it is.
using System;
using System.Collections.Generic;
using System.Text;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.ComputeScaleAndDropOff;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.DetermineUseOfPeaks;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.VariablePositionCalculateQuality;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.Utils;

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.CalculateQuality
{
    public class CalculateQualityInData
    {
        public CalculateQualityInData(IRunDataProvider analysisInData, TheoreticalHistogram analyzedTheoreticalHistogram, IFilteredPyrogramProvider filteredPyrogram, IPeakPropertiesProvider peakProperties, ComputeScaleAndDropOffResult computeScaleAndDropOffResult, DetermineUseOfPeaksResult determineUseOfPeaksResult)
        {
            AnalyzedTheoreticalHistogram = analyzedTheoreticalHistogram;
            SignalValues = peakProperties.SignalValues;
            RealPeaks = peakProperties.RealPeaks;
            RealPeakLevel = peakProperties.RealPeakLevel;
            PeakWidths = peakProperties.PeakWidths;
            QualityPeaks = determineUseOfPeaksResult.QualityPeaks;
        }

        public TheoreticalHistogram AnalyzedTheoreticalHistogram { get; private set; }
        public Histogram SignalValues { get; private set; }
        public int[] RealPeaks { get; private set; }
        public double RealPeakLevel { get; private set; }
        public double[] PeakWidths { get; private set; }
        public bool[] QualityPeaks { get; private set; }
    }

    public class CalculateQualityParameters
    {
        public CalculateQualityParameters(ICalculateQualityDefaultParameterProvider defaultValues)
        {
            SaveIgnoredWarnings = defaultValues.SaveIgnoredWarnings;
            IgnoreLowSignalToNoiseRatio = defaultValues.IgnoreLowSignalToNoiseRatio;
        }

        public bool SaveIgnoredWarnings { get; set; }
        public bool IgnoreLowSignalToNoiseRatio { get; set; }
    }

    public abstract class CalculateQualityAnalysis
    {
        /// <summary>Host-only pyrogram checks: none here; no dispensation errors are found.</summary>
        public static void CallCheckPyrogramQuality(CalculateQualityInData inData, CalculateQualityParameters parameters, int[] realPeaks, out int[] dispErrorPositions)
        {
            dispErrorPositions = new int[0];
        }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.VariablePositionCalculateQuality
{
    public class VariablePositionCalculateQualityParameters : CalculateQualityParameters
    {
        private ValuePair<double, double> m_polymorphismSpfLimits;

        public VariablePositionCalculateQualityParameters(IVariablePositionCalculateQualityDefaultParameterProvider defaultValues)
            : base(defaultValues)
        {
            m_polymorphismSpfLimits = defaultValues.PolymorphismSpfLimits;
            SurroundingSpfInDelFactor = defaultValues.SurroundingSpfInDelFactor;
            PatternStringencyFactors = defaultValues.PatternStringencyFactors;
            NormalizationStringencyFactors = defaultValues.NormalizationStringencyFactors;
            PatternDeviationStringencyLevel = defaultValues.PatternDeviationStringencyLevel;
            NormalizationDeviationStringencyLevel = defaultValues.NormalizationDeviationStringencyLevel;
        }

        /// <summary>A copy each time (callers may widen it).</summary>
        public ValuePair<double, double> PolymorphismSpfLimits
        {
            get { return new ValuePair<double, double>(m_polymorphismSpfLimits.Value1, m_polymorphismSpfLimits.Value2); }
            set { m_polymorphismSpfLimits = value; }
        }

        public double SurroundingSpfInDelFactor { get; set; }
        public List<double> PatternStringencyFactors { get; set; }
        public List<double> NormalizationStringencyFactors { get; set; }
        public StringencyValue PatternDeviationStringencyLevel { get; set; }
        public StringencyValue NormalizationDeviationStringencyLevel { get; set; }

        protected static double GetStringencyFactor(List<double> factors, StringencyValue level)
        {
            return factors != null && (int)level < factors.Count ? factors[(int)level] : 1.0;
        }
    }

    public abstract class VariablePositionCalculateQualityAnalysis
    {
        public static Quality AddWarningAtPosition(QualityResult quality, double value, ValuePair<double, double> limits, string uncertainText, string failedText, WarningSeverity severity, WarningType type, bool higherIsWorse, bool ignoreWarning, bool saveIgnoredWarnings)
        {
            Quality bestNotAllowedQuality = Quality.ACCEPTABLE;
            return AddWarningAtPosition(quality, value, limits, uncertainText, failedText, severity, type, higherIsWorse, ignoreWarning, saveIgnoredWarnings, ref bestNotAllowedQuality);
        }

        /// <summary>
        /// Compares <paramref name="value"/> with the (check, fail) <paramref name="limits"/> (past a limit: above it
        /// when <paramref name="higherIsWorse"/>, else below it); past the check limit adds the uncertain text and
        /// CHECK, past the fail limit the failed text and FAILED. An ignored warning lowers no quality and is kept
        /// only when <paramref name="saveIgnoredWarnings"/>. Returns the quality found; <paramref name="bestNotAllowedQuality"/>
        /// keeps the worst found.
        /// </summary>
        public static Quality AddWarningAtPosition(QualityResult quality, double value, ValuePair<double, double> limits, string uncertainText, string failedText, WarningSeverity severity, WarningType type, bool higherIsWorse, bool ignoreWarning, bool saveIgnoredWarnings, ref Quality bestNotAllowedQuality)
        {
            Quality found = Quality.ACCEPTABLE;
            if (IsPast(value, limits.Value2, higherIsWorse))
            {
                found = Quality.FAILED;
            }
            else if (IsPast(value, limits.Value1, higherIsWorse))
            {
                found = Quality.CHECK;
            }
            if (found == Quality.ACCEPTABLE)
            {
                return found;
            }
            if (ignoreWarning)
            {
                if (saveIgnoredWarnings)
                {
                    quality.AddWarning(new Warning(found == Quality.FAILED ? failedText : uncertainText, severity, type));
                }
                return Quality.ACCEPTABLE;
            }
            quality.AddWarning(new Warning(found == Quality.FAILED ? failedText : uncertainText, found == Quality.FAILED ? WarningSeverity.FAILED : severity, type));
            quality.AddQuality(found);
            if (found > bestNotAllowedQuality)
            {
                bestNotAllowedQuality = found;
            }
            return found;
        }

        /// <summary>
        /// The same per dispensation position: past the fail limit the (1-based) position goes to
        /// <paramref name="failed"/> and counts as excess, past the check limit to <paramref name="uncertain"/> as insufficient.
        /// </summary>
        public static void CheckAndSetDispensationWarnings(double checkLimit, double failLimit, int position, double value, StringBuilder uncertain, StringBuilder failed, ref int insufficientPeaksFound, ref int excessPeaksFound, bool higherIsWorse)
        {
            if (IsPast(value, failLimit, higherIsWorse))
            {
                AppendPosition(failed, position);
                excessPeaksFound++;
            }
            else if (IsPast(value, checkLimit, higherIsWorse))
            {
                AppendPosition(uncertain, position);
                insufficientPeaksFound++;
            }
        }

        private static bool IsPast(double value, double limit, bool higherIsWorse)
        {
            return higherIsWorse ? value > limit : value < limit;
        }

        private static void AppendPosition(StringBuilder builder, int position)
        {
            if (builder.Length > 0 && builder[builder.Length - 1] != ' ')
            {
                builder.Append(", ");
            }
            builder.Append(position + 1);
        }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.CalculateQuality
{
    public class AQCalculateQualityInData : CalculateQualityInData
    {
        public AQCalculateQualityInData(IRunDataProvider analysisInData, TheoreticalHistogram analyzedTheoreticalHistogram, IFilteredPyrogramProvider filteredPyrogram, IPeakPropertiesProvider peakProperties, ComputeScaleAndDropOffResult computeScaleAndDropOffResult, DetermineUseOfPeaksResult determineUseOfPeaksResult)
            : base(analysisInData, analyzedTheoreticalHistogram, filteredPyrogram, peakProperties, computeScaleAndDropOffResult, determineUseOfPeaksResult)
        {
        }
    }

    public class AQCalculateQualityParameters : VariablePositionCalculateQualityParameters
    {
        public AQCalculateQualityParameters(IAQCalculateQualityDefaultParameterProvider defaultValues)
            : base(defaultValues)
        {
            PolymorphismSignalToNoiseLimits = defaultValues.PolymorphismSignalToNoiseLimits;
            PatternDeviationLimits = defaultValues.PatternDeviationLimits;
            NormalizationDeviationLimits = defaultValues.NormalizationDeviationLimits;
            RluCutoffLimits = defaultValues.RluCutoffLimits;
        }

        public ValuePair<double, double> PolymorphismSignalToNoiseLimits { get; set; }
        /// <summary>(check, fail) limits of a pattern deviation; higher is worse.</summary>
        public ValuePair<double, double> PatternDeviationLimits { get; set; }
        /// <summary>(check, fail) limits of a normalization ratio (at most 1); lower is worse.</summary>
        public ValuePair<double, double> NormalizationDeviationLimits { get; set; }
        public ValuePair<double, double> RluCutoffLimits { get; set; }

        /// <summary>The pattern limits times the factor of the pattern stringency level.</summary>
        public ValuePair<double, double> GetStringencyAdaptedPatternLimits()
        {
            double factor = GetStringencyFactor(PatternStringencyFactors, PatternDeviationStringencyLevel);
            return new ValuePair<double, double>(PatternDeviationLimits.Value1 * factor, PatternDeviationLimits.Value2 * factor);
        }

        /// <summary>The normalization limits with their distance from 1 times the factor of the normalization stringency level.</summary>
        public ValuePair<double, double> GetStringencyAdaptedNormalizationLimits()
        {
            double factor = GetStringencyFactor(NormalizationStringencyFactors, NormalizationDeviationStringencyLevel);
            return new ValuePair<double, double>(1 - (1 - NormalizationDeviationLimits.Value1) * factor, 1 - (1 - NormalizationDeviationLimits.Value2) * factor);
        }
    }

    public class AQCalculateQualityResult
    {
        public AQCalculateQualityResult(TheoreticalHistogram theoreticalHistogram)
        {
        }
    }

    public abstract class AQCalculateQualityAnalysis
    {
        public const string UncertainRluText = "The single-base peaks of the polymorphic region are low.";
        public const string FailedRluText = "The single-base peaks of the polymorphic region are too low to be analysed.";

        /// <summary>Compares the region's single-base signal (RLU) with RluCutoffLimits.</summary>
        protected static Quality CalculateRLUQuality(Polymorphism polyOfTheRegion, OutOfPhaseRegion region, AQCalculateQualityParameters parameters)
        {
            return VariablePositionCalculateQualityAnalysis.AddWarningAtPosition(polyOfTheRegion.AnalysisResult.Quality, region.GetAverageScaleFactor(), parameters.RluCutoffLimits,
                UncertainRluText, FailedRluText, WarningSeverity.UNCERTAIN, WarningType.ERROR, false, false, parameters.SaveIgnoredWarnings);
        }

        /// <summary>In-phase dispensations with an ideal peak but no real peak.</summary>
        protected static bool[] GetMissingPeakPositions(AQCalculateQualityInData inData, AQCalculateQualityParameters parameters)
        {
            bool[] missing = new bool[inData.SignalValues.Length];
            foreach (SequenceRegion region in inData.AnalyzedTheoreticalHistogram.Regions)
            {
                for (int j = 0; j < region.Length; j++)
                {
                    int d = region.GetStartPosition() + j;
                    if (region is InPhaseRegion && d < missing.Length && region[j].GetIdealIntensity() > 0)
                    {
                        missing[d] = Array.IndexOf(inData.RealPeaks, d) < 0;
                    }
                }
            }
            return missing;
        }

        protected static Quality CalculateWidePeaksQuality(Polymorphism polyOfTheRegion, double[] peakWidths, bool[] qualityPeaks, AQCalculateQualityParameters parameters)
        {
            return Quality.ACCEPTABLE;
        }

        protected static Quality CalculateOverallBaseLineDriftQualityForVarPos(AQCalculateQualityInData inData, Polymorphism polyOfTheRegion, OutOfPhaseRegion region, AQCalculateQualityParameters parameters)
        {
            return Quality.ACCEPTABLE;
        }

        protected static Quality CalculateInitialSubstratePeakHeightForVarPos(AQCalculateQualityInData inData, AQCalculateQualityParameters parameters, Polymorphism polyOfTheRegion)
        {
            return Quality.ACCEPTABLE;
        }

        protected static Quality CalculateQualityWindowQuality(AQCalculateQualityInData inData, Polymorphism polyOfTheRegion, OutOfPhaseRegion region, bool[] missingPeakPositions, Quality previousRefPatternQuality, AQCalculateQualityParameters parameters, out Quality bestNotAllowedQuality, out Quality stepDispensationQuality)
        {
            bestNotAllowedQuality = Quality.ACCEPTABLE;
            stepDispensationQuality = Quality.ACCEPTABLE;
            return Quality.ACCEPTABLE;
        }

        protected static Quality CalculatePreceedingPeaksQuality(AQCalculateQualityInData inData, Polymorphism polyOfTheRegion, OutOfPhaseRegion region, int[] dispErrorPositions, bool[] missingPeakPositions, AQCalculateQualityParameters parameters)
        {
            return Quality.ACCEPTABLE;
        }

        protected static Quality CalculateInDelHomopolymerWarning(AQCalculateQualityInData inData, AQCalculateQualityParameters parameters, Polymorphism polyOfTheRegion)
        {
            return Quality.ACCEPTABLE;
        }
    }
}
