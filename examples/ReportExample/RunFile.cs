using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Sellezo.MelvaRio.BusinessLayer.BusinessObjects;

namespace ReportExample
{
    /// <summary>
    /// Reads a run file: plain text, one "Key: value" per line; blank lines and lines starting
    /// with '#' are skipped. Run keys come first (Run, Operator, Date, PlateID, and optional
    /// Barcode, ReagentID, RunNote, AnalysisNote, InstrumentMethod, and any number of
    /// "Event: Severity; message"); then each well starts with "Well: number" and has Assay,
    /// SampleID, optional Note, DispensationOrder, Moments (one per letter of the order),
    /// Timestamps and Intensities (numbers separated by spaces).
    /// </summary>
    public static class RunFile
    {
        public static Run Read(string path)
        {
            Run run = new Run();
            WellData well = null;
            int lineNr = 0;
            foreach (string line in File.ReadLines(path))
            {
                lineNr++;
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                int colon = line.IndexOf(':');
                if (colon < 0)
                    throw new FormatException(path + ":" + lineNr + ": expected \"Key: value\"");
                string key = line.Substring(0, colon).Trim();
                string value = line.Substring(colon + 1).Trim();
                switch (key)
                {
                    case "Run": run.Name = value; break;
                    case "Operator": run.CreatedBy = value; break;
                    case "Date": run.StartDate = DateTime.Parse(value, CultureInfo.InvariantCulture); break;
                    case "PlateID": run.PlateID = value; break;
                    case "Barcode": run.Barcode = value; break;
                    case "ReagentID": run.ReagentID = value; break;
                    case "RunNote": run.Note = value; break;
                    case "AnalysisNote": run.AnalysisNote = value; break;
                    case "InstrumentMethod": run.InstrumentSetup = new InstrumentSetup { Name = value }; break;
                    case "Event":
                        // The report reads only the severity of a run-log entry, not its message.
                        string severity = value.Split(';')[0].Trim();
                        run.Events.Add(new RunEvent { Severity = (EventSeverity)Enum.Parse(typeof(EventSeverity), severity, true) });
                        break;
                    case "Well":
                        well = new WellData();
                        run.Wells.Add(int.Parse(value, CultureInfo.InvariantCulture), well);
                        break;
                    case "Assay": well.AssayName = value; break;
                    case "SampleID": well.SampleID = value; break;
                    case "Note": well.Note = value; break;
                    case "DispensationOrder": well.DispensationOrder = value; break;
                    case "Moments": well.DispensationMoments = Numbers(value).Select(v => (int)v).ToArray(); break;
                    case "Timestamps": well.Timestamps = Numbers(value).Select(v => (int)v).ToArray(); break;
                    case "Intensities": well.Intensities = Numbers(value); break;
                    default: throw new FormatException(path + ":" + lineNr + ": unknown key " + key);
                }
            }
            return run;
        }

        private static double[] Numbers(string text)
        {
            return text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
