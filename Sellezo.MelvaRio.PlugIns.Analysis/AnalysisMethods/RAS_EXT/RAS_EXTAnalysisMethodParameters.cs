/*
 * Holds one parameter object for each analysis step of the RAS_EXT method. The constructor builds
 * every object from a single shared RAS_EXTDefaultParameters instance. It then overrides a few
 * values: the A-peak adjustment factor for histogram compensation and for frequency calculation,
 * and the RLU cutoff limits of the quality step. Every property has a public setter, so callers
 * can replace any step's parameters after construction. RunName and WellNr stay at null and 0
 * until a caller sets them.
 */
using Sellezo.MelvaRio.Analysis;
using Sellezo.MelvaRio.Analysis.AnalysisMethods;
using Sellezo.MelvaRio.Analysis.AnalysisSteps;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CalculateQuality;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.ComputeScaleAndDropOff;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.CreateTheoreticalHistogram;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.DetermineUseOfPeaks;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.MeasureBaseLine;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.ParseSequence;
using Sellezo.MelvaRio.Analysis.AnalysisSteps.PeakCharacterisation;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT
{
    public class RAS_EXTAnalysisMethodParameters : IRAS_EXTAnalysisMethodParameters
    {
        #region Public interface

        public RAS_EXTAnalysisMethodParameters()
        {
            // defaults
            RAS_EXTDefaultParameters defaultParams = new RAS_EXTDefaultParameters();

            // All steps are seeded from the same defaultParams object, so values they share start
            // out consistent across steps.
            this.MeasureBaseLineParameters = new MeasureBaseLineParameters(defaultParams);
            this.PeakCharacterisationParameters = new PeakCharacterisationParameters(defaultParams);
            this.DetermineUseOfPeaksParameters = new DetermineUseOfPeaksParameters(defaultParams);
            this.CompensateTheoreticalHistogramParameters = new Sellezo.MelvaRio.Analysis.AnalysisSteps.CompensateTheoreticalHistogram.CompensateTheoreticalHistogramParameters(defaultParams);
            // Set after construction, so it replaces whatever the defaults gave this step. It must
            // follow the assignment above, because the object does not exist before it.
            this.CompensateTheoreticalHistogramParameters.APeakAdjustmentFactor = 0.9;
            this.ParseSequenceParameters = new ParseSequenceParameters(defaultParams);
            this.ComputeScaleAndDropOffParameters = new ComputeScaleAndDropOffParameters(defaultParams);
            this.CreateTheoreticalHistogramParameters = new CreateTheoreticalHistogramParameters(defaultParams);
            this.RAS_EXTCalculateFrequencyParameters = new Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT.RAS_EXTCalculateFrequencyParameters(defaultParams);
            // The frequency step gets the same 0.9 override as histogram compensation; change both
            // if they are meant to stay equal.
            RAS_EXTCalculateFrequencyParameters.APeakAdjustmentFactor = 0.9;
            this.RAS_EXTCalculateQualityParameters = new Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT.RAS_EXTCalculateQualityParameters(defaultParams);
            // Replaces the default cutoffs with the pair (30.0, 10.0). The quality step that reads
            // the pair decides what each element means.
            RAS_EXTCalculateQualityParameters.RluCutoffLimits = new Sellezo.MelvaRio.Utils.ValuePair<double, double>(30.0, 10.0);
        }

        public MeasureBaseLineParameters MeasureBaseLineParameters { get; set; }

        public PeakCharacterisationParameters PeakCharacterisationParameters { get; set; }

        public ParseSequenceParameters ParseSequenceParameters { get; set; }

        public DetermineUseOfPeaksParameters DetermineUseOfPeaksParameters { get; set; }

        public CreateTheoreticalHistogramParameters CreateTheoreticalHistogramParameters { get; set; }

        public ComputeScaleAndDropOffParameters ComputeScaleAndDropOffParameters { get; set; }

        public Sellezo.MelvaRio.Analysis.AnalysisSteps.CompensateTheoreticalHistogram.CompensateTheoreticalHistogramParameters CompensateTheoreticalHistogramParameters { get; set; }

        public Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT.RAS_EXTCalculateFrequencyParameters RAS_EXTCalculateFrequencyParameters { get; set; }

        public Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT.RAS_EXTCalculateQualityParameters RAS_EXTCalculateQualityParameters { get; set; }

        public string RunName { get; set; }

        public int WellNr { get; set; }

        #endregion Public interface
    }
}
