/*
 * Bundles what the frequency step reads for one mutation: the sequence and poly index, theoretical
 * and measured histograms, signal-to-noise values, detected peaks and their level, the mutation id
 * and the assay setup.
 */
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT {
    public interface IRAS_EXTCalculateFrequencyInData {

        string SequenceToAnalyze { get; }
        int PolyIdx { get; }

        TheoreticalHistogram TheoreticalHistogram { get; }
        Histogram SignalValues { get; }
        Histogram SignalToNoiseValues { get; }
        int[] RealPeaks { get; }
        double RealPeakLevel { get; }
        string MutationId { get; }

        IRAS_EXTAssaySetupProvider AssaySetup { get; }

    }
}
