// Stand-in for the host's analysis library (not the real host): quality and result data of an analysis.
using System;
using System.Collections.Generic;

namespace Sellezo.MelvaRio.Analysis.Structures
{
    /// <summary>Quality, better to worse.</summary>
    public enum Quality
    {
        ACCEPTABLE = 0,
        OK = ACCEPTABLE,
        CHECK = 1,
        FAILED = 2,
        Failed = FAILED,
        FAILED_AGAINST_REFPATT = 3,
        FAILED_AGAINST_NORMALISATION = 4,
        FAILED_AGAINST_CONTROLBEAD = 5
    }

    public enum WarningSeverity { UNCERTAIN, FAILED }

    public enum WarningType { ERROR }

    [Serializable]
    public partial class Warning
    {
        public Warning(string message, WarningSeverity severity, WarningType type)
        {
            Message = message; Severity = severity; Type = type;
        }
        public string Message { get; private set; }
        public WarningSeverity Severity { get; private set; }
        public WarningType Type { get; private set; }
    }

    /// <summary>Keeps the worst quality added and the warnings given.</summary>
    [Serializable]
    public partial class QualityResult
    {
        public QualityResult() { Quality = Quality.ACCEPTABLE; Warnings = new List<Warning>(); }
        public Quality Quality { get; set; }
        public List<Warning> Warnings { get; private set; }

        public void AddQuality(Quality quality)
        {
            if (quality > Quality) Quality = quality;
        }

        public void AddWarning(Warning warning)
        {
            Warnings.Add(warning);
        }
    }

    /// <summary>Result of the analysis of one polymorphism.</summary>
    [Serializable]
    public partial class PolymorphismAnalysisResult
    {
        public PolymorphismAnalysisResult() { Quality = new QualityResult(); }
        public QualityResult Quality { get; set; }
    }

    /// <summary>Allele frequencies (fractions 0..1) keyed by allele text, in the order added.</summary>
    public partial class FrequencyResult : Dictionary<string, decimal>
    {
        public double PatternDeviation { get; set; }
    }

    [Serializable]
    public partial class AQAnalysisResult : PolymorphismAnalysisResult
    {
        public AQAnalysisResult(FrequencyResult frequencyResult) { FrequencyResult = frequencyResult; }
        public FrequencyResult FrequencyResult { get; set; }
    }

    public interface IRegionResult
    {
        TheoreticalAlternative ResultCombination { get; }
        TheoreticalAlternative NormalizedResultCombination { get; }
    }

    [Serializable]
    public partial class AQRegionResult : IRegionResult
    {
        public AQRegionResult(TheoreticalAlternative resultCombination, TheoreticalAlternative normalizedResultCombination)
        {
            ResultCombination = resultCombination;
            NormalizedResultCombination = normalizedResultCombination;
        }
        public TheoreticalAlternative ResultCombination { get; private set; }
        public TheoreticalAlternative NormalizedResultCombination { get; private set; }
    }
}
