// Stand-in for the host's analysis library (not the real host): the bases of polymorphism and allele
// frequency calculation. "Normalized" alternatives hold the compensated ideal peaks (bases), "scaled"
// ones those peaks times the alternative's scale factor (RLU).
using Sellezo.MelvaRio.Analysis.AnalysisSteps.PolymorphismCalculation;
using Sellezo.MelvaRio.Analysis.Structures;

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.PolymorphismCalculation
{
    public class PolymorphismCalculationInData
    {
        public PolymorphismCalculationInData(TheoreticalHistogram theoreticalHistogram, IPeakPropertiesProvider peakProperties)
        {
            TheoreticalHistogram = theoreticalHistogram;
            SignalValues = peakProperties.SignalValues;
            SignalToNoiseValues = peakProperties.SignalToNoiseValues;
            RealPeaks = peakProperties.RealPeaks;
            RealPeakLevel = peakProperties.RealPeakLevel;
        }

        public TheoreticalHistogram TheoreticalHistogram { get; private set; }
        public Histogram SignalValues { get; private set; }
        public Histogram SignalToNoiseValues { get; private set; }
        public int[] RealPeaks { get; private set; }
        public double RealPeakLevel { get; private set; }
    }

    public class PolymorphismCalculationParameters
    {
        public PolymorphismCalculationParameters(IPolymorphismCalculationDefaultParameterProvider defaultValues)
        {
            PolymorphismSignalToNoiseLimit = defaultValues.PolymorphismSignalToNoiseLimit;
        }

        public double PolymorphismSignalToNoiseLimit { get; set; }
    }

    public abstract class PolymorphismCalculationAnalysis
    {
        /// <summary>
        /// The signal values with those under the polymorphism signal-to-noise limit set to 0;
        /// <paramref name="volume"/> is their sum.
        /// </summary>
        public static Histogram GetSignalToNoiseAdjustedSignalValues(Histogram signalValues, Histogram signalToNoiseValues, PolymorphismCalculationParameters parameters, out double volume)
        {
            Histogram adjusted = new Histogram(signalValues.Length);
            volume = 0;
            for (int j = 0; j < signalValues.Length; j++)
            {
                adjusted[j] = signalToNoiseValues[j] < parameters.PolymorphismSignalToNoiseLimit ? 0 : signalValues[j];
                volume += adjusted[j];
            }
            return adjusted;
        }

        public static TheoreticalAlternative[] GetCompensatedAndNormalizedTheoreticalAlternatives(TheoreticalAlternative[] alternatives)
        {
            TheoreticalAlternative[] normalized = new TheoreticalAlternative[alternatives.Length];
            for (int k = 0; k < alternatives.Length; k++)
            {
                normalized[k] = (TheoreticalAlternative)alternatives[k].Clone();
            }
            return normalized;
        }

        public static TheoreticalAlternative[] GetCompensatedAndScaledTheoreticalAlternatives(TheoreticalAlternative[] alternatives)
        {
            TheoreticalAlternative[] scaled = GetCompensatedAndNormalizedTheoreticalAlternatives(alternatives);
            foreach (TheoreticalAlternative alternative in scaled)
            {
                for (int j = 0; j < alternative.Length; j++)
                {
                    alternative[j] *= alternative.GetScaleFactor();
                }
            }
            return scaled;
        }
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation
{
    public class FrequencyCalculationParameters : PolymorphismCalculationParameters
    {
        public FrequencyCalculationParameters(IFrequencyCalculationDefaultParameterProvider defaultValues)
            : base(defaultValues)
        {
        }
    }

    public class FrequencyCalculationResult
    {
        public FrequencyCalculationResult(TheoreticalHistogram theoreticalHistogram)
        {
            TheoreticalHistogram = theoreticalHistogram;
        }

        /// <summary>The analysed histogram; its polymorphisms carry their results.</summary>
        public TheoreticalHistogram TheoreticalHistogram { get; private set; }
    }

    public abstract class FrequencyCalculationAnalysis : PolymorphismCalculationAnalysis
    {
    }
}

namespace Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis
{
    /// <summary>An allele-quantification result: its quality and allele frequencies.</summary>
    public interface IAQAnalysisResult
    {
        QualityResult Quality { get; }
        FrequencyResult FrequencyResult { get; }
    }
}

namespace Sellezo.MelvaRio.Analysis.Structures
{
    public partial class AQAnalysisResult : AnalysisSteps.AQAnalysis.IAQAnalysisResult
    {
    }
}
