// Stand-in for the host (not the real host): a run as a run file gives it. Signal values and
// baseline offsets are computed from each well's trace: per nucleotide dispensation, the baseline
// is the trace at its moment and the peak is the highest trace value before the next nucleotide
// dispensation's moment less that baseline.
using System;
using System.Collections.Generic;
using System.Linq;
using Sellezo.MelvaRio.Utils;

namespace Sellezo.MelvaRio.BusinessLayer.BusinessObjects
{
    public class Run : IRun
    {
        public string Name { get; set; }
        public string CreatedBy { get; set; }
        public DateTime StartDate { get; set; }
        public string PlateID { get; set; }
        public string Barcode { get; set; }
        public string ReagentID { get; set; }
        public string Note { get; set; }
        public string AnalysisNote { get; set; }
        public InstrumentSetup InstrumentSetup { get; set; }
        public List<RunEvent> Events { get; } = new List<RunEvent>();
        public SortedDictionary<int, WellData> Wells { get; } = new SortedDictionary<int, WellData>();

        public InstrumentSetup GetInstrumentSetup() { return InstrumentSetup; }
        public IEvent[] GetEvents() { return Events.ToArray(); }
        public IWellData GetWellData(int wellNr) { return Wells[wellNr]; }
        public string GetWellSetupName(int wellNr) { return Wells[wellNr].AssayName; }
        public string GetWellInfoSampleNote(int wellNr) { return Wells[wellNr].SampleID; }
        public string GetWellInfoNote(int wellNr) { return Wells[wellNr].Note; }

        public double[] GetSignalValues(int wellNr) { return Measure(wellNr, true); }
        public double[] GetBaseLineOffsets(int wellNr) { return Measure(wellNr, false); }

        private double[] Measure(int wellNr, bool peaks)
        {
            IWellData well = GetWellData(wellNr);
            int[] timestamps = well.GetIntensityTimestamps();
            double[] trace = well.GetInstensities();
            int[] starts = AnalysisUtils.GetDispIndices(well.GetDispensationMomentsWithoutES(), timestamps);
            double[] values = new double[starts.Length];
            for (int d = 0; d < starts.Length && starts[d] < trace.Length; d++)
            {
                int end = d + 1 < starts.Length ? starts[d + 1] : trace.Length;
                double top = trace[starts[d]];
                for (int i = starts[d]; i < end; i++)
                    top = Math.Max(top, trace[i]);
                values[d] = peaks ? top - trace[starts[d]] : trace[starts[d]];
            }
            return values;
        }
    }

    public class WellData : IWellData
    {
        public string AssayName { get; set; }
        public string SampleID { get; set; }
        public string Note { get; set; }
        public string DispensationOrder { get; set; }
        public int[] DispensationMoments { get; set; }
        public int[] Timestamps { get; set; }
        public double[] Intensities { get; set; }

        public string GetDispensationOrder() { return DispensationOrder; }
        public int[] GetDispensationMoments() { return DispensationMoments; }
        public double[] GetInstensities() { return Intensities; }
        public int[] GetIntensityTimestamps() { return Timestamps; }

        public string GetDispensationOrderWithoutES()
        {
            return new string(DispensationOrder.Where((letter, i) => IsNucleotide(i)).ToArray());
        }

        public int[] GetDispensationMomentsWithoutES()
        {
            return DispensationMoments.Where((moment, i) => IsNucleotide(i)).ToArray();
        }

        private bool IsNucleotide(int dispensation)
        {
            return DispensationOrder[dispensation] != 'E' && DispensationOrder[dispensation] != 'S';
        }
    }

    public class RunEvent : IEvent
    {
        public EventSeverity Severity { get; set; }
    }

    /// <summary>The instrument method a run was made with.</summary>
    public class InstrumentSetup
    {
        public string Name { get; set; }
    }
}
