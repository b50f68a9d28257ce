// Stand-in for the host's analysis library (not the real host): the analysis settings the plug-in reads.
// Each value comes from the application's config file (section applicationSettings/<full class name>) or its default.
using System.Collections.Generic;
using System.Configuration;
using Sellezo.MelvaRio.Analysis.IniManipulation;

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps
{
    public sealed class InitialStepsApplicationScopedParameters : ScopedParameters<InitialStepsApplicationScopedParameters>
    {
        [ApplicationScopedSetting, DefaultSettingValue("5")]
        public int DefaultIntervalLength { get { return (int)this["DefaultIntervalLength"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int StartMoment { get { return (int)this["StartMoment"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int StopMoment { get { return (int)this["StopMoment"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("3")]
        public int BaselineDriftInterpolationRange { get { return (int)this["BaselineDriftInterpolationRange"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("10")]
        public int IntegrationInterval { get { return (int)this["IntegrationInterval"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("3")]
        public double SignalToNoiseLimit { get { return (double)this["SignalToNoiseLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.1")]
        public double EndFactor { get { return (double)this["EndFactor"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.9")]
        public double AdjustPeakFactor { get { return (double)this["AdjustPeakFactor"]; } }
    }

    public sealed class VarPosApplicationScopedParameters : ScopedParameters<VarPosApplicationScopedParameters>
    {
        [ApplicationScopedSetting, DefaultSettingValue("<ArrayOfDouble><double>1</double><double>1</double><double>1</double><double>1</double><double>1</double><double>1</double><double>1</double></ArrayOfDouble>"), SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public List<double> CompressionCurves { get { return (List<double>)this["CompressionCurves"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("12")]
        public double MaxPeakHeight { get { return (double)this["MaxPeakHeight"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("3")]
        public int NrOfIncludedQualityPeaksAfterVariableRegion { get { return (int)this["NrOfIncludedQualityPeaksAfterVariableRegion"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.2")]
        public double PeakDetectionLimit { get { return (double)this["PeakDetectionLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("5")]
        public double AnalyzableTemplateSNLimit { get { return (double)this["AnalyzableTemplateSNLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.3")]
        public double TemplateSNDeviationCheckLimit { get { return (double)this["TemplateSNDeviationCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.5")]
        public double TemplateSNDeviationFailLimit { get { return (double)this["TemplateSNDeviationFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1")]
        public double PolymorphismSpfCheckLimit { get { return (double)this["PolymorphismSpfCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1.5")]
        public double PolymorphismSpfFailLimit { get { return (double)this["PolymorphismSpfFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1.5")]
        public double SurroundingSpfInDelFactor { get { return (double)this["SurroundingSpfInDelFactor"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1")]
        public double SurroundingSpfCheckLimit { get { return (double)this["SurroundingSpfCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1.5")]
        public double SurroundingSpfFailLimit { get { return (double)this["SurroundingSpfFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1.5")]
        public double SurroundingScoreInDelFactor { get { return (double)this["SurroundingScoreInDelFactor"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1")]
        public double SurroundingScoreCheckLimit { get { return (double)this["SurroundingScoreCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1.5")]
        public double SurroundingScoreFailLimit { get { return (double)this["SurroundingScoreFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.2")]
        public double ReferencePeakPatternCheckLimit { get { return (double)this["ReferencePeakPatternCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.3")]
        public double ReferencePeakPatternFailLimit { get { return (double)this["ReferencePeakPatternFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("30")]
        public double NumberOfSpfPercentageForOverallWarning { get { return (double)this["NumberOfSpfPercentageForOverallWarning"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("3")]
        public double NumberOfSpfForOverallWarning { get { return (double)this["NumberOfSpfForOverallWarning"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("<ArrayOfDouble><double>1.5</double><double>1</double><double>0.5</double></ArrayOfDouble>"), SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public List<double> NormalizationStringencyFactors { get { return (List<double>)this["NormalizationStringencyFactors"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("<ArrayOfDouble><double>1.5</double><double>1</double><double>0.75</double></ArrayOfDouble>"), SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public List<double> PatternStringencyFactors { get { return (List<double>)this["PatternStringencyFactors"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("Medium")]
        public StringencyValue PatternDeviationStringencyLevel { get { return (StringencyValue)this["PatternDeviationStringencyLevel"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("Medium")]
        public StringencyValue NormalizationDeviationStringencyLevel { get { return (StringencyValue)this["NormalizationDeviationStringencyLevel"]; } }
    }

    public sealed class AQApplicationScopedParameters : ScopedParameters<AQApplicationScopedParameters>
    {
        [ApplicationScopedSetting, DefaultSettingValue("4")]
        public int HomopolymerMultiplicity { get { return (int)this["HomopolymerMultiplicity"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("3")]
        public double SNPSignalToNoiseLimit { get { return (double)this["SNPSignalToNoiseLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("20")]
        public double InsufficientDataWarningPercentage { get { return (double)this["InsufficientDataWarningPercentage"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("<ArrayOfDouble><double>0</double><double>0.3</double><double>0.45</double><double>0.55</double><double>0.65</double><double>0.74</double><double>150</double></ArrayOfDouble>"), SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public List<double> LowerPeakErrorToleranceCurves { get { return (List<double>)this["LowerPeakErrorToleranceCurves"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("<ArrayOfDouble><double>0.2</double><double>0.3</double><double>0.45</double><double>0.42</double><double>0.42</double><double>0.42</double><double>0.42</double></ArrayOfDouble>"), SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public List<double> HigherPeakErrorToleranceCurves { get { return (List<double>)this["HigherPeakErrorToleranceCurves"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("5")]
        public double SNPSignalToNoiseUncertainLimit { get { return (double)this["SNPSignalToNoiseUncertainLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("2")]
        public double SNPSignalToNoiseFailLimit { get { return (double)this["SNPSignalToNoiseFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.15")]
        public double PatternDeviationCheckLimit { get { return (double)this["PatternDeviationCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.3")]
        public double PatternDeviationFailLimit { get { return (double)this["PatternDeviationFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.8")]
        public double NormalizationDeviationCheckLimit { get { return (double)this["NormalizationDeviationCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.6")]
        public double NormalizationDeviationFailLimit { get { return (double)this["NormalizationDeviationFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("3")]
        public int InDelHomopolymerWarningLimit { get { return (int)this["InDelHomopolymerWarningLimit"]; } }
    }

    public sealed class GeneralApplicationScopedParameters : ScopedParameters<GeneralApplicationScopedParameters>
    {
        [ApplicationScopedSetting, DefaultSettingValue("3")]
        public int NrOfInsufficientDataDispensations { get { return (int)this["NrOfInsufficientDataDispensations"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.8")]
        public double QNormCheckLimit { get { return (double)this["QNormCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.6")]
        public double QNormFailLimit { get { return (double)this["QNormFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.05")]
        public double QDropOffCheckLimit { get { return (double)this["QDropOffCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.1")]
        public double QDropOffFailLimit { get { return (double)this["QDropOffFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.5")]
        public double SubstratePeakCheckLimit { get { return (double)this["SubstratePeakCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1")]
        public double SubstratePeakFailLimit { get { return (double)this["SubstratePeakFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("3")]
        public double SubstratePeakSNLimit { get { return (double)this["SubstratePeakSNLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1.5")]
        public double MeanPeakWidthCheckLimit { get { return (double)this["MeanPeakWidthCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("2")]
        public double MeanPeakWidthFailLimit { get { return (double)this["MeanPeakWidthFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.3")]
        public double DispensationErrorCheckLimit { get { return (double)this["DispensationErrorCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.5")]
        public double DispensationErrorFailLimit { get { return (double)this["DispensationErrorFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("1")]
        public double MissingPeaksInCycleCheckLimit { get { return (double)this["MissingPeaksInCycleCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("2")]
        public double MissingPeaksInCycleFailLimit { get { return (double)this["MissingPeaksInCycleFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.2")]
        public double MissingPeaksInCycleDetectionLimit { get { return (double)this["MissingPeaksInCycleDetectionLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("10")]
        public double OverallBaselineDriftCheckLimit { get { return (double)this["OverallBaselineDriftCheckLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("20")]
        public double OverallBaselineDriftFailLimit { get { return (double)this["OverallBaselineDriftFailLimit"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("2")]
        public double MinNoiseFactorType1 { get { return (double)this["MinNoiseFactorType1"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("3")]
        public double MinNoiseFactorType2 { get { return (double)this["MinNoiseFactorType2"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("0.5")]
        public double MinHeightFactor { get { return (double)this["MinHeightFactor"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreHighPreSequencingSignal { get { return (bool)this["IgnoreHighPreSequencingSignal"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool SaveIgnoredWarnings { get { return (bool)this["SaveIgnoredWarnings"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreLowSignalToNoiseRatio { get { return (bool)this["IgnoreLowSignalToNoiseRatio"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreInitialBaselineDrift { get { return (bool)this["IgnoreInitialBaselineDrift"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool IgnorePossibleDispensationErrors { get { return (bool)this["IgnorePossibleDispensationErrors"]; } }
        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreWidePeaks { get { return (bool)this["IgnoreWidePeaks"]; } }
    }

    public sealed class AQUserScopedAnalysisSpecificParameters : ScopedParameters<AQUserScopedAnalysisSpecificParameters>
    {
        [UserScopedSetting, DefaultSettingValue("30")]
        public double RluCutoffCheckLimit { get { return (double)this["RluCutoffCheckLimit"]; } }
        [UserScopedSetting, DefaultSettingValue("10")]
        public double RluCutoffFailLimit { get { return (double)this["RluCutoffFailLimit"]; } }
    }

    public sealed class AQUserScopedDispensationSpecificParameters : ScopedParameters<AQUserScopedDispensationSpecificParameters>
    {
        [UserScopedSetting, DefaultSettingValue("3")]
        public int MinimalNumberOfConstantPeaks { get { return (int)this["MinimalNumberOfConstantPeaks"]; } }
    }
}
