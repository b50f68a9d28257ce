// Stand-in for the host's analysis library (not the real host): the default values each analysis step
// takes its parameters from (an analysis method's default-parameter class implements them).
using System.Collections.Generic;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.PolymorphismCalculation;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.VariablePositionCalculateQuality;
using Sellezo.MelvaRio.Utils;

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.ParseSequence
{
    public interface IParseSequenceDefaultParameterProvider
    {
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.CreateTheoreticalHistogram
{
    public interface ICreateTheoreticalHistogramDefaultParameterProvider
    {
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.MeasureBaseLine
{
    public interface IMeasureBaseLineDefaultParameterProvider
    {
        /// <summary>Number of samples just before a dispensation's moment that give its noise.</summary>
        int DefaultIntervalLength { get; }
        int StartMoment { get; }
        int StopMoment { get; }
        int BaselineDriftInterpolationRange { get; }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.PeakCharacterisation
{
    public interface IPeakCharacterisationDefaultParameterProvider
    {
        int IntegrationInterval { get; }
        /// <summary>The signal to noise a real peak reaches at least.</summary>
        double SignalToNoiseLimit { get; }
        double EndFactor { get; }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.DetermineUseOfPeaks
{
    public interface IDetermineUseOfPeaksDefaultParameterProvider
    {
        double PeakDetectionLimit { get; }
        double MaxPeakHeight { get; }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.CompensateTheoreticalHistogram
{
    public interface ICompensateTheoreticalHistogramDefaultParameterProvider
    {
        /// <summary>The factor every A dispensation's ideal peak is multiplied by.</summary>
        double APeakReductionFactor { get; }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.ComputeScaleAndDropOff
{
    public interface IComputeScaleAndDropOffDefaultParameterProvider
    {
        List<KeyValuePair<int, double>> CompressionCurves { get; }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.PolymorphismCalculation
{
    public interface IPolymorphismCalculationDefaultParameterProvider
    {
        /// <summary>Below this signal to noise a polymorphism's peak counts as no signal.</summary>
        double PolymorphismSignalToNoiseLimit { get; }
        double APeakReductionFactor { get; }
        int HomopolymerMultiplicity { get; }
        bool UseAlternativeHomopolymerFrequencyCalculation { get; }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation
{
    public interface IFrequencyCalculationDefaultParameterProvider : IPolymorphismCalculationDefaultParameterProvider
    {
        double InsufficientDataWarningPercentage { get; }
        List<KeyValuePair<int, double>> LowerPeakErrorToleranceCurves { get; }
        List<KeyValuePair<int, double>> HigherPeakErrorToleranceCurves { get; }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.CalculateQuality
{
    public interface ICalculateQualityDefaultParameterProvider
    {
        int NrOfInsufficientDataDispensations { get; }
        ValuePair<double, double> QNormLimits { get; }
        ValuePair<double, double> QDropOffLimits { get; }
        ValuePair<double, double> SubstratePeaksLimits { get; }
        double SubstratePeakSNLimit { get; }
        ValuePair<double, double> MeanPeakWidthLimits { get; }
        ValuePair<double, double> DispensationErrorLimits { get; }
        ValuePair<double, double> MissingPeaksInCycleLimits { get; }
        double MissingPeaksInCycleDetectionLimit { get; }
        ValuePair<double, double> OverallBaselineDriftLimits { get; }
        double MinNoiseFactorType1 { get; }
        double MinNoiseFactorType2 { get; }
        double MinHeightFactor { get; }
        bool IgnoreHighPreSequencingSignal { get; }
        bool SaveIgnoredWarnings { get; }
        bool IgnoreLowSignalToNoiseRatio { get; }
        bool IgnoreInitialBaselineDrift { get; }
        bool IgnorePossibleDispensationErrors { get; }
        bool IgnoreWidePeaks { get; }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.VariablePositionCalculateQuality
{
    public interface IVariablePositionCalculateQualityDefaultParameterProvider : ICalculateQualityDefaultParameterProvider
    {
        int NrOfIncludedQualityPeaksAfterVariableRegion { get; }
        int MinimumNumberOfPeaksInWindow { get; }
        double AnalyzableTemplateSNLimit { get; }
        ValuePair<double, double> TemplateSNDeviationLimits { get; }
        ValuePair<double, double> PolymorphismSpfLimits { get; }
        double SurroundingSpfInDelFactor { get; }
        ValuePair<double, double> SurroundingSpfLimits { get; }
        double SurroundingScoreInDelFactor { get; }
        ValuePair<double, double> SurroundingScoreLimits { get; }
        ValuePair<double, double> NrOfReferencePeaksLimits { get; }
        ValuePair<double, double> ReferencePeakPatternLimits { get; }
        double NumberOfSpfPercentageForOverallWarning { get; }
        double NumberOfSpfForOverallWarning { get; }
        /// <summary>Factor per StringencyValue (Low, Medium, High) for the normalization limits.</summary>
        List<double> NormalizationStringencyFactors { get; }
        /// <summary>Factor per StringencyValue (Low, Medium, High) for the pattern limits.</summary>
        List<double> PatternStringencyFactors { get; }
        StringencyValue PatternDeviationStringencyLevel { get; }
        StringencyValue NormalizationDeviationStringencyLevel { get; }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.CalculateQuality
{
    public interface IAQCalculateQualityDefaultParameterProvider : IVariablePositionCalculateQualityDefaultParameterProvider
    {
        ValuePair<double, double> PolymorphismSignalToNoiseLimits { get; }
        ValuePair<double, double> PatternDeviationLimits { get; }
        ValuePair<double, double> NormalizationDeviationLimits { get; }
        /// <summary>(check, fail) limits of a region's single-base signal (RLU).</summary>
        ValuePair<double, double> RluCutoffLimits { get; }
        int InDelHomopolymerWarningLimit { get; }
    }
}
