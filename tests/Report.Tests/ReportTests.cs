/*
 * Renders PDF reports through the report plug-in and checks them against the strings pulled back
 * out of each page's content stream. It covers the example program's full run, a report whose one
 * setup has no substitution tables, run-log severities, a host that supplies no data, and a failed
 * write. Localized wording comes from the plug-in's message resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using ReportExample;
using Sellezo.MelvaRio.BusinessLayer.BusinessObjects;
using Sellezo.MelvaRio.Interfaces;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.KRASCodon117;
using Xunit;

public class ReportTests
{
    /// <summary>
    /// Expected text is read from the report assembly's own resources, so the assertions match
    /// whatever localized strings the report prints.
    /// </summary>
    static readonly ResourceManager Messages = new ResourceManager("Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.Properties.RAS_EXTMessages", typeof(RAS_EXTAllCodonReport).Assembly);

    /// <summary>
    /// The test below expects the report to print only a no-data error for this host.
    /// </summary>
    class OtherHost : IPlugInHost { }

    /// <summary>The text of each page of the PDF: its strings joined by single spaces.</summary>
    static string[] PdfPages(string path)
    {
        PdfReader reader = new PdfReader(path);
        return Enumerable.Range(1, reader.NumberOfPages).Select(p =>
        {
            // Code page 1252 turns each byte into one character, so the raw content stream can be
            // searched as text.
            string content = Encoding.GetEncoding(1252).GetString(reader.GetPageContent(p));
            // Matches each literal string drawn with the Tj operator, including escaped closing
            // parentheses. Octal escapes become their character, \n becomes a space, and any other
            // escaped character stands for itself.
            IEnumerable<string> strings = Regex.Matches(content, @"\(((?:\\.|[^\\)])*)\)\s*Tj").Cast<Match>()
                .Select(m => Regex.Replace(m.Groups[1].Value, @"\\([0-7]{1,3}|.)", e => char.IsDigit(e.Groups[1].Value[0])
                    ? ((char)Convert.ToInt32(e.Groups[1].Value, 8)).ToString() : e.Groups[1].Value == "n" ? " " : e.Groups[1].Value));
            // Whitespace runs collapse to one space, so "A1  KRAS" reads "A1 KRAS" and assertions
            // can use single-spaced phrases.
            return Regex.Replace(string.Join(" ", strings), @"\s+", " ");
        }).ToArray();
    }

    /// <summary>
    /// ofSetups swaps in a report with its own setups. Host and Initialize are set before
    /// generating, and the report is disposed before its file is read back.
    /// </summary>
    static string[] Report(IRunData run, IPlugInHost host, IPlugInReport ofSetups = null)
    {
        string path = Path.GetTempFileName();
        try
        {
            using (IPlugInReport report = ofSetups ?? new RAS_EXTAllCodonReport())
            {
                report.Host = host;
                report.Initialize();
                report.GeneratePdfReport(run, path);
            }
            return PdfPages(path);
        }
        finally { File.Delete(path); }
    }

    /// <summary>
    /// The result starts at and includes from, and ends before the first to found after it, or at
    /// the end of the text when none follows. A missing from fails the test.
    /// </summary>
    static string Between(string text, string from, string to)
    {
        int start = text.IndexOf(from, StringComparison.Ordinal);
        Assert.True(start >= 0, from + " missing");
        int end = text.IndexOf(to, start, StringComparison.Ordinal);
        return text.Substring(start, (end < 0 ? text.Length : end) - start);
    }

    [Fact]
    public void ExampleReportsTheSampleRun()
    {
        string path = Path.GetTempFileName();
        string[] pages;
        try
        {
            Assert.Equal(0, Program.Main(new[] { "sample-run.txt", path }));
            pages = PdfPages(path);
        }
        finally { File.Delete(path); }
        string all = string.Join(" ", pages);

        for (int i = 0; i < pages.Length; i++)
            Assert.Contains("Plate ID: PLATE-0514 Page " + (i + 1) + " Plug-in version: ", pages[i]);
        Assert.Contains("Application version: 2.0.8", pages[0]);
        Assert.Contains("Run Name RAS panel run 2024-05-14", all);
        Assert.Contains(Messages.GetString("WarningsDuringRun"), all);

        string summary = Between(all, "Summary", "Assay Setups");
        // The well's note expects 30 % C, so the captured one-decimal frequency may lie from 27 to
        // 33. It is parsed with the invariant culture so the point reads alike under any locale.
        Match mutant = Regex.Match(summary, "A1 KRAS Codon 117 S-117 " + Messages.GetString("Mutation") + @" (\d+\.\d) 351A>C K117N");
        Assert.True(mutant.Success, summary);
        Assert.InRange(decimal.Parse(mutant.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 27m, 33m);
        Assert.Contains("A2 NRAS Codon 61 S-061 " + Messages.GetString("WildType") + " A3", summary);
        Assert.Contains("A3 KRAS Codon 146 S-146 Failed Analysis " + Messages.GetString("WarningSignExplanation"), summary);

        string setups = Between(all, "Assay Setups", "Detailed Results");
        var report = new RAS_EXTAllCodonReport();
        // AssaySetups is non-public on the base report, so reflection reads it. Every one of its
        // eight setups needs a wild-type histogram in the setups section.
        var assaySetups = (List<IRAS_EXTAssaySetupProvider>)typeof(RAS_EXTGeneralReport)
            .GetProperty("AssaySetups", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report);
        Assert.Equal(8, assaySetups.Count);
        foreach (IRAS_EXTAssaySetupProvider setup in assaySetups)
            Assert.Contains(setup.Name + " Theoretical Histogram of Wild Type", setups);

        // The text is not expected to contain NUL, so the slice runs to the report's end.
        string details = Between(all, "Detailed Results", "\u0000");
        Assert.Matches(@"Well: A1 Assay: KRAS Codon 117 Sample ID: S-117 Note: 30 % C expected Result " + Messages.GetString("Mutation")
            + @" Frequency \d+\.\d % units \(LOD: [^)]+\) Nucleotide Substitution 351A>C Amino Acid Substitution K117N Quality ", details);
        Assert.Contains("Well: A2 Assay: NRAS Codon 61 Sample ID: S-061 Result " + Messages.GetString("WildType") + " Quality Passed", details);
        Assert.Matches("Well: A3 Assay: KRAS Codon 146 .* Quality Failed[^_]* Warnings ", details);

        Assert.DoesNotContain("S-600", all);
        Assert.DoesNotContain("BRAF", all);
    }

    class NoSubstitutionTables : KRASCodon117AssaySetup
    {
        public override Dictionary<string, string> CodonChanges => null;
        public override Dictionary<string, string> AminoAcidSubstitutions => null;
    }

    class NoSubstitutionTablesReport : RAS_EXTGeneralReport
    {
        /// <summary>
        /// Limits the report to one setup whose substitution tables are null. Result and frequency
        /// must still print, and the substitution must be left out.
        /// </summary>
        public NoSubstitutionTablesReport() { AssaySetups = new List<IRAS_EXTAssaySetupProvider> { new NoSubstitutionTables() }; }
    }

    [Fact]
    public void SetupWithoutSubstitutionTablesGivesResultAndFrequency()
    {
        string all = string.Join(" ", Report(RunFile.Read("sample-run.txt"), new ReportHost(new[] { 1 }), new NoSubstitutionTablesReport()));
        Assert.Matches("A1 KRAS Codon 117 S-117 " + Messages.GetString("Mutation") + @" \d+\.\d", Between(all, "Summary", "Assay Setups"));
        Assert.Matches(@"Frequency \d+\.\d % units \(LOD: [^)]+\) Quality ", Between(all, "Detailed Results", "\u0000"));
        Assert.DoesNotContain("351A>C", all);
    }

    /// <summary>
    /// Only the worst severity picks the message. Information with Warning shows warnings, Warning
    /// with Error shows only errors, Failed counts as an error, and no events show neither message.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("WarningsDuringRun", EventSeverity.Information, EventSeverity.Warning)]
    [InlineData("ErrorsDuringRun", EventSeverity.Warning, EventSeverity.Error)]
    [InlineData("ErrorsDuringRun", EventSeverity.Failed)]
    public void RunInfoWarnsOfTheWorstRunLogEvent(string message, params EventSeverity[] events)
    {
        Run run = new Run { Name = "log run", CreatedBy = "me", PlateID = "P1" };
        run.Events.AddRange(events.Select(e => new RunEvent { Severity = e }));
        string runInfo = Between(string.Join(" ", Report(run, new ReportHost(new int[0]))), "Run Info", "Summary");
        foreach (string name in new[] { "WarningsDuringRun", "ErrorsDuringRun" })
            Assert.Equal(name == message, runInfo.Contains(Messages.GetString(name)));
    }

    [Fact]
    public void HostThatIsNoReportHostGivesNoDataFound()
    {
        Run run = RunFile.Read("sample-run.txt");
        string[] pages = Report(run, new OtherHost());
        Assert.Single(pages);
        Assert.Contains("Error when generating pdf: No data found.", pages[0]);
        Assert.DoesNotContain("Run Info", pages[0]);
    }

    [Fact]
    public void UnwritablePathShowsTheHostsMessageBox()
    {
        List<string> captions = new List<string>();
        // A Windows Forms timer ticks only while the thread's messages are pumped, as a modal
        // dialog does. Each tick records and closes every open form so the report call can return.
        using (Timer closer = new Timer { Interval = 100 })
        {
            closer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList()) { captions.Add(box.Text); box.Close(); }
            };
            closer.Start();
            using (IPlugInReport report = new RAS_EXTAllCodonReport())
            {
                report.Host = new ReportHost(new[] { 1 });
                // The folder does not exist, so writing fails. Exactly one form, captioned
                // Generate Report, must appear.
                report.GeneratePdfReport(RunFile.Read("sample-run.txt"), Path.Combine(Path.GetTempPath(), "no-such-folder", "report.pdf"));
            }
        }
        Assert.Equal(new[] { "Generate Report" }, captions);
    }
}
