// Stand-in for the host (not the real host): the run data that a report reads.
using System;

namespace Sellezo.MelvaRio.BusinessLayer.BusinessObjects
{
    public enum EventSeverity
    {
        Information,
        Warning,
        Error,
        Failed
    }

    /// <summary>An entry of the run log.</summary>
    public interface IEvent
    {
        EventSeverity Severity { get; }
    }

    /// <summary>Raw data of one well. Dispensation order letters: A, C, G, T, and E (enzyme) and S (substrate).</summary>
    public interface IWellData
    {
        string GetDispensationOrder();
        string GetDispensationOrderWithoutES();
        int[] GetDispensationMoments();
        int[] GetDispensationMomentsWithoutES();
        double[] GetInstensities();
        int[] GetIntensityTimestamps();
    }

    /// <summary>The data of a run, well by well.</summary>
    public interface IRunData
    {
        string PlateID { get; }
        IWellData GetWellData(int wellNr);
        /// <summary>Peak height (RLU) of each nucleotide dispensation of the well.</summary>
        double[] GetSignalValues(int wellNr);
        /// <summary>Baseline (RLU) at each nucleotide dispensation of the well.</summary>
        double[] GetBaseLineOffsets(int wellNr);
    }

    /// <summary>A run with its information, log and well information.</summary>
    public interface IRun : IRunData
    {
        string Name { get; }
        string CreatedBy { get; }
        DateTime StartDate { get; }
        string Note { get; }
        string AnalysisNote { get; }
        string Barcode { get; }
        string ReagentID { get; }
        InstrumentSetup GetInstrumentSetup();
        IEvent[] GetEvents();
        string GetWellSetupName(int wellNr);
        string GetWellInfoSampleNote(int wellNr);
        string GetWellInfoNote(int wellNr);
    }
}
