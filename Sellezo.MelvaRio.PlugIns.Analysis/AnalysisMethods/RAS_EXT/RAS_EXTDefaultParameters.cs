/*
 * Supplies the default parameter values that the steps of one analysis method ask for, through one
 * class with no fields of its own that implements many step-specific provider interfaces. Each
 * getter reads through to one of several static settings holders: initial-step, variable-position,
 * AQ, general, user-scoped and method-specific. Paired limits become new ValuePair objects, and
 * seven-element lists become keyed curves whose last key is 1000. Every getter stands alone, so no
 * order of calls is needed, and each call to a pair or curve getter builds a new object.
 */
using System.Collections.Generic;

using Sellezo.MelvaRio.Analysis.AnalysisMethods;
using Sellezo.MelvaRio.Analysis.AnalysisSteps;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CompensateTheoreticalHistogram;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.ComputeScaleAndDropOff;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CreateTheoreticalHistogram;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.DetermineUseOfPeaks;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.MeasureBaseLine;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.ParseSequence;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.PeakCharacterisation;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.PolymorphismCalculation;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.VariablePositionCalculateQuality;
using Sellezo.MelvaRio.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;


namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT
{
    /// <summary>
    /// One instance can be handed to any step that asks for its own provider interface. Where two
    /// of these interfaces declare a property with the same name and type, the single public
    /// property below serves both through implicit implementation, so renaming or retyping one of
    /// them can break several interfaces at once.
    /// </summary>
    public class RAS_EXTDefaultParameters :
        IMeasureBaseLineDefaultParameterProvider,
        IPeakCharacterisationDefaultParameterProvider,
        IComputeScaleAndDropOffDefaultParameterProvider,
        ICreateTheoreticalHistogramDefaultParameterProvider,
        IDetermineUseOfPeaksDefaultParameterProvider,
        ICompensateTheoreticalHistogramDefaultParameterProvider,
        IParseSequenceDefaultParameterProvider,
        IRAS_EXTCalculateFrequencyDefaultParameterProvider,
        IFrequencyCalculationDefaultParameterProvider,
        IPolymorphismCalculationDefaultParameterProvider,
        IRAS_EXTCalculateQualityDefaultParameterProvider,
        IAQCalculateQualityDefaultParameterProvider,
        IVariablePositionCalculateQualityDefaultParameterProvider,
        ICalculateQualityDefaultParameterProvider
    {
        /// <summary>
        /// This property and the next seven are read from the initial-step settings holder, with
        /// nothing stored or computed in this class.
        /// </summary>
        public int DefaultIntervalLength
        {
            get { return InitialStepsApplicationScopedParameters.Value.DefaultIntervalLength; }
        }

        public int StartMoment
        {
            get { return InitialStepsApplicationScopedParameters.Value.StartMoment; }
        }

        public int StopMoment
        {
            get { return InitialStepsApplicationScopedParameters.Value.StopMoment; }
        }

        public int BaselineDriftInterpolationRange
        {
            get { return InitialStepsApplicationScopedParameters.Value.BaselineDriftInterpolationRange; }
        }

        public int IntegrationInterval
        {
            get { return InitialStepsApplicationScopedParameters.Value.IntegrationInterval; }
        }

        public double SignalToNoiseLimit
        {
            get { return InitialStepsApplicationScopedParameters.Value.SignalToNoiseLimit; }
        }

        public double EndFactor
        {
            get { return InitialStepsApplicationScopedParameters.Value.EndFactor; }
        }

        /// <summary>
        /// The name differs from its source: the value comes from the holder's AdjustPeakFactor
        /// setting, so a search for the property name alone will not find where it is set.
        /// </summary>
        public double APeakReductionFactor
        {
            get { return InitialStepsApplicationScopedParameters.Value.AdjustPeakFactor; }
        }

        /// <summary>
        /// Turns the variable-position holder's flat list into a curve keyed by integer. For a list
        /// [a, b, c, d, e, f, g] the result is (0,a), (1,b), (2,c), (3,d), (4,e), (5,f), (1000,g):
        /// the first six values sit at keys 0 to 5 and the seventh sits at 1000.
        /// </summary>
        public List<KeyValuePair<int, double>> CompressionCurves
        {
            get
            {
                List<double> compCurves = VarPosApplicationScopedParameters.Value.CompressionCurves;
                // The mapping indexes positions 0 to 6 directly, so the list must hold exactly
                // seven values. A list of six or eight values, or a null list, is not trimmed or
                // padded; it falls through to the null result.
                if (compCurves != null && compCurves.Count == 7)
                {
                    return new List<KeyValuePair<int, double>>()
                               {
                                   new KeyValuePair<int, double>(0, compCurves[0]),
                                   new KeyValuePair<int, double>(1, compCurves[1]), 
                                   new KeyValuePair<int, double>(2, compCurves[2]), 
                                   new KeyValuePair<int, double>(3, compCurves[3]), 
                                   new KeyValuePair<int, double>(4, compCurves[4]), 
                                   new KeyValuePair<int, double>(5, compCurves[5]), 
                                   new KeyValuePair<int, double>(1000, compCurves[6])
                               };
                }

                // Callers get null, not an empty list, when the setting is missing or has the
                // wrong length, and must handle that case themselves.
                return null;
            }
        }

        /// <summary>
        /// This property and the next four come from the variable-position holder, except the
        /// constant flag, which is not read from settings.
        /// </summary>
        public double MaxPeakHeight
        {
            get { return VarPosApplicationScopedParameters.Value.MaxPeakHeight; }
        }

        public int NrOfIncludedQualityPeaksAfterVariableRegion
        {
            get { return VarPosApplicationScopedParameters.Value.NrOfIncludedQualityPeaksAfterVariableRegion; }
        }

        /// <summary>
        /// Reads the same setting as NrOfIncludedQualityPeaksAfterVariableRegion, so the two
        /// properties always return the same number, and changing that one setting moves both.
        /// </summary>
        public int MinimumNumberOfPeaksInWindow
        {
            get { return VarPosApplicationScopedParameters.Value.NrOfIncludedQualityPeaksAfterVariableRegion; }
        }

        /// <summary>
        /// Fixed at false here and never read from any settings holder, so the alternative
        /// homopolymer calculation can't be switched on through configuration.
        /// </summary>
        public bool UseAlternativeHomopolymerFrequencyCalculation
        {
            get { return false; }
        }

        /// <summary>
        /// Read from the AQ holder, like the polymorphism signal-to-noise limit that follows.
        /// </summary>
        public int HomopolymerMultiplicity
        {
            get { return AQApplicationScopedParameters.Value.HomopolymerMultiplicity; }
        }

        /// <summary>
        /// Exposes the AQ holder's SNP signal-to-noise setting under a polymorphism name. It is a
        /// single value, separate from the uncertain and fail pair in
        /// PolymorphismSignalToNoiseLimits.
        /// </summary>
        public double PolymorphismSignalToNoiseLimit
        {
            get { return AQApplicationScopedParameters.Value.SNPSignalToNoiseLimit; }
        }

        /// <summary>
        /// Unlike its AQ-sourced neighbours, this count comes from the general holder.
        /// </summary>
        public int NrOfInsufficientDataDispensations
        {
            get { return GeneralApplicationScopedParameters.Value.NrOfInsufficientDataDispensations; }
        }

        /// <summary>
        /// The percentage comes from the AQ holder, even though the related dispensation count
        /// above comes from the general holder.
        /// </summary>
        public double InsufficientDataWarningPercentage
        {
            get { return AQApplicationScopedParameters.Value.InsufficientDataWarningPercentage; }
        }

        /// <summary>
        /// This limit and the next one are read from the variable-position holder.
        /// </summary>
        public double PeakDetectionLimit
        {
            get { return VarPosApplicationScopedParameters.Value.PeakDetectionLimit; }
        }

        public double AnalyzableTemplateSNLimit
        {
            get { return VarPosApplicationScopedParameters.Value.AnalyzableTemplateSNLimit; }
        }

        /// <summary>
        /// Builds the same seven-point shape as CompressionCurves, from the AQ holder's lower
        /// tolerance list: keys 0 to 5 then 1000, or null unless the list has exactly seven
        /// entries.
        /// </summary>
        public List<KeyValuePair<int, double>> LowerPeakErrorToleranceCurves
        {
            get
            {
                List<double> peakerrors = AQApplicationScopedParameters.Value.LowerPeakErrorToleranceCurves;
                if (peakerrors != null && peakerrors.Count == 7)
                {
                    return new List<KeyValuePair<int, double>>
                               {
                                   new KeyValuePair<int, double>(0, peakerrors[0]),
                                   new KeyValuePair<int, double>(1, peakerrors[1]),
                                   new KeyValuePair<int, double>(2, peakerrors[2]),
                                   new KeyValuePair<int, double>(3, peakerrors[3]),
                                   new KeyValuePair<int, double>(4, peakerrors[4]),
                                   new KeyValuePair<int, double>(5, peakerrors[5]),
                                   new KeyValuePair<int, double>(1000, peakerrors[6])
                               };
                }

                return null;
            }
        }

        /// <summary>
        /// Mirrors LowerPeakErrorToleranceCurves for the AQ holder's higher tolerance list, with
        /// the same seven-entry rule and null result otherwise.
        /// </summary>
        public List<KeyValuePair<int, double>> HigherPeakErrorToleranceCurves
        {
            get
            {
                List<double> peakerrors = AQApplicationScopedParameters.Value.HigherPeakErrorToleranceCurves;
                if (peakerrors != null && peakerrors.Count == 7)
                {
                    return new List<KeyValuePair<int, double>>
                               {
                                   new KeyValuePair<int, double>(0, peakerrors[0]),
                                   new KeyValuePair<int, double>(1, peakerrors[1]),
                                   new KeyValuePair<int, double>(2, peakerrors[2]),
                                   new KeyValuePair<int, double>(3, peakerrors[3]),
                                   new KeyValuePair<int, double>(4, peakerrors[4]),
                                   new KeyValuePair<int, double>(5, peakerrors[5]),
                                   new KeyValuePair<int, double>(1000, peakerrors[6])
                               };
                }

                return null;
            }
        }

        /// <summary>
        /// The first element is the SNP uncertain limit and the second is the fail limit. The limit
        /// pairs below keep this same order, with the milder threshold first and the fail threshold
        /// second.
        /// </summary>
        public ValuePair<double, double> PolymorphismSignalToNoiseLimits
        {
            get
            {
                return new ValuePair<double, double>(
                    AQApplicationScopedParameters.Value.SNPSignalToNoiseUncertainLimit,
                    AQApplicationScopedParameters.Value.SNPSignalToNoiseFailLimit);
            }
        }

        /// <summary>
        /// Check limit first, fail limit second, both from the AQ holder. The next pair uses the
        /// same order and source.
        /// </summary>
        public ValuePair<double, double> PatternDeviationLimits
        {
            get
            {
                return new ValuePair<double, double>(
                    AQApplicationScopedParameters.Value.PatternDeviationCheckLimit,
                    AQApplicationScopedParameters.Value.PatternDeviationFailLimit);
            }
        }

        public ValuePair<double, double> NormalizationDeviationLimits
        {
            get
            {
                return new ValuePair<double, double>(
                    AQApplicationScopedParameters.Value.NormalizationDeviationCheckLimit,
                    AQApplicationScopedParameters.Value.NormalizationDeviationFailLimit);
            }
        }

        /// <summary>
        /// Unlike the two AQ pairs before it, this pair comes from the variable-position holder.
        /// </summary>
        public ValuePair<double, double> TemplateSNDeviationLimits
        {
            get
            {
                return new ValuePair<double, double>(
                    VarPosApplicationScopedParameters.Value.TemplateSNDeviationCheckLimit,
                    VarPosApplicationScopedParameters.Value.TemplateSNDeviationFailLimit);
            }
        }

        /// <summary>
        /// This is the only pair read from the user-scoped analysis-specific holder, so its values
        /// can differ from the application-wide settings that feed the other pairs.
        /// </summary>
        public ValuePair<double, double> RluCutoffLimits
        {
            get
            {
                return new ValuePair<double, double>(
                    AQUserScopedAnalysisSpecificParameters.Value.RluCutoffCheckLimit,
                    AQUserScopedAnalysisSpecificParameters.Value.RluCutoffFailLimit);
            }
        }

        /// <summary>
        /// This and the surrounding-SPF and surrounding-score values below all come from the
        /// variable-position holder.
        /// </summary>
        public ValuePair<double, double> PolymorphismSpfLimits
        {
            get
            {
                return new ValuePair<double, double>(
                    VarPosApplicationScopedParameters.Value.PolymorphismSpfCheckLimit,
                    VarPosApplicationScopedParameters.Value.PolymorphismSpfFailLimit);
            }
        }

        /// <summary>
        /// A single factor kept apart from the check and fail pair that follows; callers get it
        /// from its own property.
        /// </summary>
        public double SurroundingSpfInDelFactor
        {
            get { return VarPosApplicationScopedParameters.Value.SurroundingSpfInDelFactor; }
        }

        public ValuePair<double, double> SurroundingSpfLimits
        {
            get
            {
                return new ValuePair<double, double>(
                    VarPosApplicationScopedParameters.Value.SurroundingSpfCheckLimit,
                    VarPosApplicationScopedParameters.Value.SurroundingSpfFailLimit);
            }
        }

        /// <summary>
        /// The score factor is a separate single value, next to its own check and fail pair, as
        /// with the SPF factor above.
        /// </summary>
        public double SurroundingScoreInDelFactor
        {
            get { return VarPosApplicationScopedParameters.Value.SurroundingScoreInDelFactor; }
        }

        public ValuePair<double, double> SurroundingScoreLimits
        {
            get
            {
                return new ValuePair<double, double>(
                    VarPosApplicationScopedParameters.Value.SurroundingScoreCheckLimit,
                    VarPosApplicationScopedParameters.Value.SurroundingScoreFailLimit);
            }
        }

        /// <summary>
        /// Derived rather than copied. The first element is the user-scoped dispensation-specific
        /// MinimalNumberOfConstantPeaks minus one, and the second is always zero. For example, a
        /// setting of 4 gives the pair (3, 0).
        /// </summary>
        public ValuePair<double, double> NrOfReferencePeaksLimits
        {
            get
            {
                return new ValuePair<double, double>(AQUserScopedDispensationSpecificParameters.Value.MinimalNumberOfConstantPeaks - 1, 0);
            }
        }

        /// <summary>
        /// Check limit first, fail limit second, from the variable-position holder.
        /// </summary>
        public ValuePair<double, double> ReferencePeakPatternLimits
        {
            get
            {
                return new ValuePair<double, double>(
                    VarPosApplicationScopedParameters.Value.ReferencePeakPatternCheckLimit,
                    VarPosApplicationScopedParameters.Value.ReferencePeakPatternFailLimit);
            }
        }

        /// <summary>
        /// Both overall-warning thresholds, the percentage and the count, are single values from
        /// the variable-position holder and are passed on unchanged.
        /// </summary>
        public double NumberOfSpfPercentageForOverallWarning
        {
            get { return VarPosApplicationScopedParameters.Value.NumberOfSpfPercentageForOverallWarning; }
        }

        public double NumberOfSpfForOverallWarning
        {
            get { return VarPosApplicationScopedParameters.Value.NumberOfSpfForOverallWarning; }
        }

        /// <summary>
        /// This pair and QDropOffLimits come from the general holder in check-then-fail order.
        /// </summary>
        public ValuePair<double, double> QNormLimits
        {
            get
            {
                return new ValuePair<double, double>(GeneralApplicationScopedParameters.Value.QNormCheckLimit,
                                              GeneralApplicationScopedParameters.Value.QNormFailLimit);
            }
        }

        public ValuePair<double, double> QDropOffLimits
        {
            get
            {
                return new ValuePair<double, double>(GeneralApplicationScopedParameters.Value.QDropOffCheckLimit,
                                                     GeneralApplicationScopedParameters.Value.QDropOffFailLimit);
            }
        }

        /// <summary>
        /// Both stringency factor lists are returned as the holder gives them. They get no length
        /// check and no conversion to keyed pairs, unlike the curve properties above.
        /// </summary>
        public List<double> NormalizationStringencyFactors
        {
            get { return VarPosApplicationScopedParameters.Value.NormalizationStringencyFactors; }
        }

        public List<double> PatternStringencyFactors
        {
            get { return VarPosApplicationScopedParameters.Value.PatternStringencyFactors; }
        }

        /// <summary>
        /// The stringency levels come from the variable-position holder as StringencyValue settings
        /// and are passed on unchanged.
        /// </summary>
        public StringencyValue PatternDeviationStringencyLevel
        {
            get { return VarPosApplicationScopedParameters.Value.PatternDeviationStringencyLevel; }
        }

        public StringencyValue NormalizationDeviationStringencyLevel
        {
            get { return VarPosApplicationScopedParameters.Value.NormalizationDeviationStringencyLevel; }
        }

        /// <summary>
        /// The homopolymer warning limit for insertions and deletions is an integer read from the
        /// AQ holder.
        /// </summary>
        public int InDelHomopolymerWarningLimit
        {
            get { return AQApplicationScopedParameters.Value.InDelHomopolymerWarningLimit; }
        }

        /// <summary>
        /// This and the other general-holder pairs that follow keep the check-then-fail order used
        /// throughout the class.
        /// </summary>
        public ValuePair<double, double> SubstratePeaksLimits
        {
            get
            {
                return new ValuePair<double, double>(GeneralApplicationScopedParameters.Value.SubstratePeakCheckLimit,
                                                     GeneralApplicationScopedParameters.Value.SubstratePeakFailLimit);
            }
        }

        /// <summary>
        /// A single signal-to-noise limit for substrate peaks, kept apart from the substrate check
        /// and fail pair above.
        /// </summary>
        public double SubstratePeakSNLimit
        {
            get { return GeneralApplicationScopedParameters.Value.SubstratePeakSNLimit; }
        }

        public ValuePair<double, double> MeanPeakWidthLimits
        {
            get
            {
                return new ValuePair<double, double>(GeneralApplicationScopedParameters.Value.MeanPeakWidthCheckLimit,
                                                     GeneralApplicationScopedParameters.Value.MeanPeakWidthFailLimit);
            }
        }

        public ValuePair<double, double> DispensationErrorLimits
        {
            get
            {
                return new ValuePair<double, double>(GeneralApplicationScopedParameters.Value.DispensationErrorCheckLimit,
                                                     GeneralApplicationScopedParameters.Value.DispensationErrorFailLimit);
            }
        }

        public ValuePair<double, double> MissingPeaksInCycleLimits
        {
            get
            {
                return new ValuePair<double, double>(GeneralApplicationScopedParameters.Value.MissingPeaksInCycleCheckLimit,
                                                     GeneralApplicationScopedParameters.Value.MissingPeaksInCycleFailLimit);
            }
        }

        /// <summary>
        /// A single detection threshold, separate from the MissingPeaksInCycleLimits pair just
        /// above.
        /// </summary>
        public double MissingPeaksInCycleDetectionLimit
        {
            get { return GeneralApplicationScopedParameters.Value.MissingPeaksInCycleDetectionLimit; }
        }

        public ValuePair<double, double> OverallBaselineDriftLimits
        {
            get
            {
                return new ValuePair<double, double>(GeneralApplicationScopedParameters.Value.OverallBaselineDriftCheckLimit,
                                                     GeneralApplicationScopedParameters.Value.OverallBaselineDriftFailLimit);
            }
        }

        /// <summary>
        /// The two noise factors and the height factor are read unchanged from the general holder.
        /// </summary>
        public double MinNoiseFactorType1
        {
            get { return GeneralApplicationScopedParameters.Value.MinNoiseFactorType1; }
        }

        public double MinNoiseFactorType2
        {
            get { return GeneralApplicationScopedParameters.Value.MinNoiseFactorType2; }
        }

        public double MinHeightFactor
        {
            get { return GeneralApplicationScopedParameters.Value.MinHeightFactor; }
        }

        /// <summary>
        /// This flag and the five after it come straight from the general holder. Each one decides
        /// whether a particular warning condition is ignored or whether ignored warnings are saved.
        /// </summary>
        public bool IgnoreHighPreSequencingSignal
        {
            get { return GeneralApplicationScopedParameters.Value.IgnoreHighPreSequencingSignal; }
        }

        public bool SaveIgnoredWarnings
        {
            get { return GeneralApplicationScopedParameters.Value.SaveIgnoredWarnings; }
        }

        public bool IgnoreLowSignalToNoiseRatio
        {
            get { return GeneralApplicationScopedParameters.Value.IgnoreLowSignalToNoiseRatio; }
        }

        public bool IgnoreInitialBaselineDrift
        {
            get { return GeneralApplicationScopedParameters.Value.IgnoreInitialBaselineDrift; }
        }

        public bool IgnorePossibleDispensationErrors
        {
            get { return GeneralApplicationScopedParameters.Value.IgnorePossibleDispensationErrors; }
        }

        public bool IgnoreWidePeaks
        {
            get { return GeneralApplicationScopedParameters.Value.IgnoreWidePeaks; }
        }

        /// <summary>
        /// This is the only value read from the method-specific holder; all the others come from
        /// the shared or user-scoped holders.
        /// </summary>
        public double ReAnalyzationLimit
        {
            get { return RAS_EXTApplicationScopedParameters.Value.ReAnalyzationLimit; }
        }
    }
}
