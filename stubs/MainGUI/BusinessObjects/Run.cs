// Stand-in for the host (not the real host): a run as a run file gives it. Signal values and
// baseline offsets are computed from each well's trace: per nucleotide dispensation, the baseline
// is the trace at its moment and the peak is the highest trace value before the next nucleotide
// dispensation's moment less that baseline.
using System;
using System.Collections.Generic;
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

        public IInstrumentSetup GetInstrumentSetup() { return InstrumentSetup; }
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
            return DispensationOrder.Replace("E", "").Replace("S", "");
        }

        public int[] GetDispensationMomentsWithoutES()
        {
            List<int> moments = new List<int>();
            for (int i = 0; i < DispensationOrder.Length; i++)
                if (DispensationOrder[i] != 'E' && DispensationOrder[i] != 'S')
                    moments.Add(DispensationMoments[i]);
            return moments.ToArray();
        }
    }

    public class RunEvent : IEvent
    {
        public EventSeverity Severity { get; set; }
        public string Message { get; set; }
    }

    public class InstrumentSetup : IInstrumentSetup
    {
        public string Name { get; set; }
    }
}
