using Sellezo.MelvaRio.Analysis.AnalysisSteps.AQAnalysis.FrequencyCalculation;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT
{
    public class RAS_EXTCalculateFrequencyParameters : FrequencyCalculationParameters
    {
        #region Properties

        /// <summary>
        /// A mutation whose frequency is at least its LOD but below LOD + this limit (fractions) is a
        /// potential mutation.
        /// </summary>
        public double ReAnalyzationLimit { get; private set; }

        public double APeakAdjustmentFactor { get; set; }

        #endregion

        #region Constructors

        public RAS_EXTCalculateFrequencyParameters(IRAS_EXTCalculateFrequencyDefaultParameterProvider defaultValues)
            : base(defaultValues)
        {
            ReAnalyzationLimit = defaultValues.ReAnalyzationLimit;
            APeakAdjustmentFactor = defaultValues.APeakReductionFactor;
        }

        #endregion
    }
}
