using System;
using System.IO;
using System.Linq;
using Sellezo.MelvaRio.BusinessLayer.BusinessObjects;
using Sellezo.MelvaRio.Interfaces;
using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT;

namespace ReportExample
{
    /// <summary>
    /// Starts the report plug-in as the host does: reads a run file, offers all its wells to the
    /// report and writes the PDF. Usage: ReportExample.exe RUNFILE [PDFFILE]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: ReportExample.exe RUNFILE [PDFFILE]");
                return 2;
            }
            string pdf = Path.GetFullPath(args.Length > 1 ? args[1] : Path.ChangeExtension(args[0], ".pdf"));
            Run run = RunFile.Read(args[0]);
            using (IPlugInReport report = new RAS_EXTAllCodonReport())
            {
                report.Host = new ReportHost(run.Wells.Keys.ToArray());
                report.Initialize();
                report.GeneratePdfReport(run, pdf);
            }
            Console.WriteLine("Report written: " + pdf);
            return 0;
        }
    }

    /// <summary>The host as the report sees it: it offers the wells to report.</summary>
    public class ReportHost : IPlugInReportHost
    {
        private readonly int[] wells;

        public ReportHost(int[] wells)
        {
            this.wells = wells;
        }

        public int[] GetCellArrayList()
        {
            return wells;
        }
    }
}
