namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT
{
  /// <summary>
  /// Describes RAS_EXTAnalysis-specific parameters.
  /// </summary>
  public interface IRAS_EXTAnalysisMethodParameters : Sellezo.MelvaRio.Analysis.AnalysisMethods.IAnalysisMethodParameters
  {
    /// <summary>
    /// Configuration parameters for the MeasureBaseLineAnalysisStep.
    /// </summary>
    Sellezo.MelvaRio.Analysis.AnalysisSteps.MeasureBaseLine.MeasureBaseLineParameters MeasureBaseLineParameters { get; }

    /// <summary>
    /// Configuration parameters for the PeakCharacterisationAnalysisStep.
    /// </summary>
    Sellezo.MelvaRio.Analysis.AnalysisSteps.PeakCharacterisation.PeakCharacterisationParameters PeakCharacterisationParameters { get; }

    /// <summary>
    /// Configuration parameters for the ParseSequenceAnalysisStep.
    /// </summary>
    Sellezo.MelvaRio.Analysis.AnalysisSteps.ParseSequence.ParseSequenceParameters ParseSequenceParameters { get; }

    /// <summary>
    /// Configuration parameters for the DetermineUseOfPeaksAnalysisStep.
    /// </summary>
    Sellezo.MelvaRio.Analysis.AnalysisSteps.DetermineUseOfPeaks.DetermineUseOfPeaksParameters DetermineUseOfPeaksParameters { get; }

    /// <summary>
    /// Configuration parameters for the CreateTheoreticalHistogramAnalysisStep.
    /// </summary>
    Sellezo.MelvaRio.Analysis.AnalysisSteps.CreateTheoreticalHistogram.CreateTheoreticalHistogramParameters CreateTheoreticalHistogramParameters { get; }

    /// <summary>
    /// Configuration parameters for the ComputeScaleAndDropOffAnalysisStep.
    /// </summary>
    Sellezo.MelvaRio.Analysis.AnalysisSteps.ComputeScaleAndDropOff.ComputeScaleAndDropOffParameters ComputeScaleAndDropOffParameters { get; }

    /// <summary>
    /// Configuration parameters for the CompensateTheoreticalHistogramAnalysisStep.
    /// </summary>
    Sellezo.MelvaRio.Analysis.AnalysisSteps.CompensateTheoreticalHistogram.CompensateTheoreticalHistogramParameters CompensateTheoreticalHistogramParameters { get; }

    /// <summary>
    /// Configuration parameters for the RAS_EXTCalculateFrequencyAnalysisStep.
    /// </summary>
    Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT.RAS_EXTCalculateFrequencyParameters RAS_EXTCalculateFrequencyParameters { get; }

    /// <summary>
    /// Configuration parameters for the RAS_EXTCalculateQualityAnalysisStep.
    /// </summary>
    Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT.RAS_EXTCalculateQualityParameters RAS_EXTCalculateQualityParameters { get; }
  }
}
