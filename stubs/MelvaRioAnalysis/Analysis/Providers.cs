// Stand-in for the host's analysis library (not the real host): what the analysis steps read from a
// well's run data and from each other.
using Sellezo.MelvaRio.Analysis.Structures;

namespace Sellezo.MelvaRio.Analysis
{
    /// <summary>The raw data of one well: trace (RLU) with its timestamps, and every dispensation's moment and letter.</summary>
    public interface IRunDataProvider
    {
        double[] Intensities { get; }
        int[] TimeStamps { get; }
        int[] DispMoments { get; }
        string DispOrder { get; }
    }

    /// <summary>The trace measured at each nucleotide dispensation.</summary>
    public interface IFilteredPyrogramProvider
    {
        /// <summary>Index in the trace of each nucleotide dispensation's moment.</summary>
        int[] DispensationIndices { get; }
        /// <summary>The trace at each nucleotide dispensation's moment.</summary>
        double[] BaseLineOffsets { get; }
        /// <summary>The noise (standard deviation) of the samples just before each moment.</summary>
        double[] NoiseLevels { get; }
    }

    /// <summary>The peaks of the nucleotide dispensations.</summary>
    public interface IPeakPropertiesProvider
    {
        /// <summary>Peak heights over the baseline (RLU).</summary>
        Histogram SignalValues { get; }
        Histogram SignalToNoiseValues { get; }
        /// <summary>Indexes of the dispensations whose signal to noise reaches the limit.</summary>
        int[] RealPeaks { get; }
        /// <summary>The signal a real peak reaches at least: mean noise times the signal-to-noise limit.</summary>
        double RealPeakLevel { get; }
        /// <summary>Time (timestamp units) each peak stays above half its height.</summary>
        double[] PeakWidths { get; }
    }
}
