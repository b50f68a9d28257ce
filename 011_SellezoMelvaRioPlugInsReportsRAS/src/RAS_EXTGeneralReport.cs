/*
 * Builds the PDF report for a plate run of the RAS_EXT assay panel as an abstract plug-in base,
 * which a subclass completes by supplying AssaySetups. GeneratePdfReport drives a fixed sequence:
 * version check, opening an A4 document, run details, and matching every selected well to exactly
 * one assay setup by the prefix of its dispensation order (kept in WellAssaySetups). It then
 * analyses each well and writes the colour-coded summary, one theoretical wild-type histogram per
 * setup, and a pyrogram image with a result table for each analysed well. WellAssaySetups must be
 * filled before Analyze, the summary and the detail sections run, because all of them index it by
 * well number. One pyrogram control and one histogram control are reused for every plot; each plot
 * is rendered to a PNG stream and placed as an image fitted to 500 by 100 points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Sellezo.MelvaRio.Exceptions;
using Sellezo.MelvaRio.Gui.Utils;
using Sellezo.MelvaRio.Gui.UserControls.PyroPlot;
using Sellezo.MelvaRio.Interfaces;
using Sellezo.MelvaRio.BusinessLayer.BusinessObjects;
using Sellezo.MelvaRio.Analysis.AnalysisMethods.AnalysisMethodService;
using Sellezo.MelvaRio.BusinessLayer.Analysis;
using Sellezo.MelvaRio.PlugIns.Analysis.Utils;
using Sellezo.MelvaRio.PlugIns.AnalysisStepInterfaces;
using Sellezo.MelvaRio.Utils;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using Sellezo.MelvaRio.Analysis.Structures;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisMethods.RAS_EXT;
using Sellezo.MelvaRio.Analysis.AnalysisMethods.AQAnalysis;
using Sellezo.MelvaRio.PlugIns.Analysis.AnalysisSteps.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.Properties;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Color = System.Drawing.Color;
using Font = iTextSharp.text.Font;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT
{
	/// <summary>
	/// Generates a PDF report of an RAS_EXT analysis.
	/// </summary>
	public abstract class RAS_EXTGeneralReport : IPlugInReport
	{
       

        #region Fields

        /// <summary>
        /// Font for small standard text.
        /// </summary>
        protected Font textFont_6;
        /// <summary>
        /// Italic font for small standard text.
        /// </summary>
        protected Font textFont_6_italics;

        /// <summary>
        /// Font for small standard text.
        /// </summary>
        protected Font textFont_8;

        /// <summary>
        /// Font for small bold text.
        /// </summary>
        protected Font textFont_8_bold;

        /// <summary>
        /// Font for small standard text.
        /// </summary>
        protected Font textFont_9_bold;

        /// <summary>
        /// Font for standard text.
        /// </summary>
        protected Font textFont_10;

        /// <summary>
        /// Font for bold text.
        /// </summary>
        protected Font textFont_10_bold;

       
        /// <summary>
        /// Font for bigger space for text as titles.
        /// </summary>
        protected Font titleTextFont_14;
        /// <summary>
        /// Font for bigger space for text as titles.
        /// </summary>
        protected Font titleTextFont_16;

        /// <summary>
        /// Largest font: the constructor makes it 20 pt bold Times in ApplicationColor, and it is
        /// used only for the heading phrase at the top of the first page.
        /// </summary>
        protected Font headerTextFont;

        /// <summary>
        /// Cell background colours for result rows, chosen by GetBackgroundColor. The wild-type and
        /// mutation colours start from the same green base and differ only in the factor handed to
        /// GetBrightColor, 0.9 against 0.6, so the two results are told apart by shade alone.
        /// </summary>
        protected Color wildTypeColor = Colors.GetBrightColor(Color.FromArgb(0, 112, 69), 0.9);
        protected Color mutationColor = Colors.GetBrightColor(Color.FromArgb(0, 112, 69), .6);
        /// <summary>
        /// Potential mutations use a yellow base with factor 0.75. failedColor below is the
        /// starting colour of every summary row cell until a usable site result replaces it.
        /// </summary>
        protected Color potentialMutationColor = Colors.GetBrightColor(Color.FromArgb(255, 206, 26), .75);
        protected Color failedColor = Colors.FailedColor;
        #endregion

        #region Constructor
        /// <summary>
        /// Sets up fonts, plug-in identity and the required application version. Author, Version
        /// and AssaySetups are not set here. AssaySetups has to be assigned before
        /// GeneratePdfReport, because SetWellAssaySetups and AddAssaySetupInfo enumerate it and a
        /// null list would throw.
        /// </summary>
        public RAS_EXTGeneralReport()
        {
            // Assigned first because the three title fonts below capture ApplicationColor when
            // they are created; assigning a new colour later does not recolour them.
            ApplicationColor = new iTextSharp.text.Color(27,48,103);
            textFont_6 = FontFactory.GetFont("Times", 6, Font.NORMAL);
            textFont_6_italics = FontFactory.GetFont("Times", 6, Font.ITALIC);
            textFont_8 = FontFactory.GetFont("Times", 8, Font.NORMAL);
            textFont_8_bold = FontFactory.GetFont("Times", 8, Font.BOLD);
            textFont_9_bold = FontFactory.GetFont("Times", 9, Font.BOLD);
            textFont_10 = FontFactory.GetFont("Times", 10, Font.NORMAL);
            textFont_10_bold = FontFactory.GetFont("Times", 10, Font.BOLD);
            titleTextFont_14 = FontFactory.GetFont("Times", 14, Font.BOLD, ApplicationColor);
            titleTextFont_16 = FontFactory.GetFont("Times", 16, Font.BOLD, ApplicationColor);
            headerTextFont = FontFactory.GetFont("Times", 20, Font.BOLD, ApplicationColor);
            Name = "RAS Extension";
            Description = "RAS Extension report";
            // RequiredVersion is used in three places. VerifyAssemblyVersions compares the
            // referenced assemblies against it, GetApplicationVersion hands it to the page events,
            // and Analyze passes it to the analysis method.
            RequiredVersion = new Version(2, 0, 8);
        }
        #endregion


		/// <summary>
		/// Always returns an empty string; the report itself is produced only by GeneratePdfReport.
		/// </summary>
		public string GenerateReport()
		{
			return string.Empty;
		}

        /// <summary>
		/// Initializes the plugin.
		/// </summary>
		/// <seealso cref="Sellezo.MelvaRio.Interfaces.IPlugInReport"/>
		public virtual void Initialize()
		{
		}

        /// <summary>
        /// Writes the whole report to path. If the document cannot be created or opened, a message
        /// box is shown and the method returns without writing content. Once the document is open,
        /// a failure is written into the PDF as an error paragraph after whatever was already
        /// added. The finally block always closes the document, so the partial file is still saved.
        /// Sections follow in order: heading, run info, summary, assay setups, detailed results.
        /// </summary>
        public virtual void GeneratePdfReport(IRunData run, string path)
        {
            // Check that main app has the right version number.
            bool correctMainAppVersion = VerifyAssemblyVersions(RequiredVersion);
            // A mismatch stops here, before the FileStream is created, so no file at path is
            // written or overwritten.
            if (!correctMainAppVersion)
            {
                MelvaRioMessageBox.Show(RAS_EXTMessages.WrongVersionOfMainApp, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Color headerColor = Color.Gray;

            // Declared outside the try blocks so the catch and finally handlers below can reach
            // the document.
            Document document = null;
            PdfWriter writer = null;

            // The bare catch handles any exception in this block, including one from a null run
            // when PlateID is read. It shows the cannot-save message and returns, so the later try
            // and its finally are never entered and Close is not called on a document that never
            // opened.
            try
            {
                document = new Document(PageSize.A4, leftMargin, rightMargin, topMargin, bottomMargin);
                // FileMode.Create truncates any existing file at path, so an earlier report with
                // the same name is replaced.
                writer = PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
                // Configure the custom page event.
                CustomPageEvents pageEventHandler = new CustomPageEvents(run.PlateID, GetPlugInVersion(), GetApplicationVersion());
                // The handler is attached before Open so it also receives the events of the first
                // page. It is given the plate ID, this assembly's three-part version and the
                // RequiredVersion string.
                writer.PageEvent = pageEventHandler;
                // Makes iText place each image exactly where it is added relative to the text.
                // Without it, an image that does not fit could be deferred until after following
                // content, separating a plot from its well heading.
                writer.StrictImageSequence = true;
                // With false for the strength argument and no user password, the file opens
                // without a prompt, and the permissions granted are printing and copying.
                writer.SetEncryption(false, null, null, PdfWriter.AllowPrinting | PdfWriter.AllowCopy);
                // Must come after the writer and page event are attached; document.Add before Open
                // would throw because the document is not open.
                document.Open();
            }
            catch
            {
                DisplayMessageBoxCannotSaveDocument();
                return;
            }

            // Outer guard: any exception the inner catch does not handle, including the
            // duplicate-setup exception from SetWellAssaySetups, is written into the PDF as text
            // with its full ToString output.
            try
            {
            	// The well list comes only from a host that implements IPlugInReportHost; any
            	// other host yields a PDF holding just the no-data message.
            	IPlugInReportHost RAS_EXTHost = Host as IPlugInReportHost;
            	if (RAS_EXTHost != null)
            	{
                    // The inner catch handles only the application's own exception type and
                    // appends just its Message, keeping the sections already written.
                    try
                    {
                        #region Document Title
                        // Phrase with an explicit leading of 8 points, smaller than its 20 pt font
                        // size.
                        document.Add(new Phrase(8f, RAS_EXTMessages.HeaderText, headerTextFont));
                        document.Add(new Phrase(10f, Chunk.NEWLINE));
                        // Writes the kit-validity notice in 6 pt; the two blank lines after it
                        // separate it from the Run Info title.
                        AddOnlyValidWithRalsatraKitsMessage(document, "", textFont_6, textFont_6_italics);
                        document.Add(Chunk.NEWLINE);
                        document.Add(Chunk.NEWLINE);

                        #endregion

                        #region Run Information

                        document.Add(GetTextTable("Run Info", titleTextFont_16));
                        // The cast gives null when run is not an IRun, and GetRunInfoTable then
                        // returns an empty two-column table.
                        document.Add(GetRunInfoTable(run as IRun));

                        #endregion

                        // These well numbers become the keys of analysisResults and
                        // WellAssaySetups, so they decide which wells can appear in the summary
                        // and detail sections.
                        int[] wells = RAS_EXTHost.GetCellArrayList();

                        // Must run before Analyze and every later section, because they all index
                        // WellAssaySetups by well number. It throws a plain Exception when one
                        // well matches two setups, which skips everything after the run info and
                        // lands in the outer catch.
                        SetWellAssaySetups(run, wells, AssaySetups);

                        // Analyze all wells.
                        Dictionary<int, IRAS_EXTAnalysisMethodResult> analysisResults = new Dictionary<int, IRAS_EXTAnalysisMethodResult>();
                        // Dictionary.Add throws if the host lists the same well number twice.
                        foreach (int wellNr in wells)
                        {
                            // Analyze returns null for a well with no matching setup or an
                            // unusable dispensation order. The null is still stored, so the
                            // summary and detail loops see the well and skip it.
                            analysisResults.Add(wellNr, Analyze(run, wellNr));
                        }

                        // group results by dispensation order
                        Dictionary<string, Dictionary<int, IRAS_EXTAnalysisMethodResult>> dispOrderToWell = new Dictionary<string, Dictionary<int, IRAS_EXTAnalysisMethodResult>>();
                        foreach (KeyValuePair<int, IRAS_EXTAnalysisMethodResult> entry in analysisResults)
                        {
                            if (entry.Value != null)
                            {
                                IRAS_EXTAnalysisResult result = entry.Value.GetAnalysisResult(0);
                                if (result != null)
                                {
                                    string key = result.GetDispensationOrder();
                                    if (!dispOrderToWell.ContainsKey(key))
                                    {
                                        dispOrderToWell.Add(key, new Dictionary<int, IRAS_EXTAnalysisMethodResult>());
                                    }
                                    dispOrderToWell[key].Add(entry.Key, entry.Value);
                                }
                            }
                        }

                        // One pyrogram control and one histogram control serve every plot in the
                        // report. The drawing methods call Clear before setting new data and
                        // render the control to an image each time.
                        PyrogramControl pyrogram = new PyrogramControl();
                        pyrogram.BackColor = Color.White;
                        pyrogram.Pyrogram.Color = Colors.PyrogramColor;
                        pyrogram.VariableRegionPlot.Color = Colors.VariablePositionColor;

                        HistogramControl histogram = new HistogramControl();
                        histogram.BackColor = Color.White;
                        histogram.Histogram.Color = Colors.PyrogramColor;
                        histogram.VariableRegionPlot.Color = Colors.VariablePositionColor;
                        histogram.Margin = new Padding(3);

                        {
                            document.Add(Chunk.NEWLINE);
                            document.Add(Chunk.NEWLINE);
                            //
                            // Summary
                            //
                            PdfPTable summaryTextTable = GetTextTable("Summary", titleTextFont_16);
                            document.Add(summaryTextTable);
                            // headerColor is Color.Gray here. AddOverviewResult uses it for the
                            // column headers and then overwrites its own copy for each row.
                            AddOverviewResult(run, headerColor, document, analysisResults);
                            {
                                // The validation note follows the summary table and its optional
                                // warning legend.
                                PdfPTable warningMsgTable = GetTextTable(RAS_EXTMessages.ValidateResultNote, textFont_8);
                                document.Add(warningMsgTable);
                                //
                                // Result summary
                                //
                                {
                                    // If the summary still fits on the first page, the assay
                                    // setups start on a fresh second page. If the summary already
                                    // spilled onto further pages, no break is forced and the
                                    // section follows directly.
                                    if (writer.CurrentPageNumber == 1)
                                    {
                                        document.NewPage();	// New Page
                                    }
                                    document.Add(new Phrase("Assay Setups", titleTextFont_16));
                                    document.Add(Chunk.NEWLINE);
                                    // AddAssaySetupInfo breaks the page itself after every second
                                    // setup.
                                    AddAssaySetupInfo(document, histogram);
                                    {
                                        //
                                        // Detailed results
                                        //
                                        if (writer.CurrentPageNumber == 2)
                                        {
                                            // The break before the detailed results is forced only
                                            // while the writer is still on page 2; on any later
                                            // page the heading follows the last setup directly.
                                            document.NewPage();	// New Page
                                        }
                                        document.Add(new Phrase("Detailed Results", titleTextFont_16));
                                        document.Add(Chunk.NEWLINE);
                                        // The writer is passed so AddDetailedResults can read the
                                        // current page number for its own page-break rule.
                                        AddDetailedResults(run, document, analysisResults, pyrogram, histogram, writer);
                                    }
                                }
                            }
                        }
                    }
                    catch (MelvaRioException ex)
                    {
                        // Only the message text of the application exception is shown; content
                        // added before the failure stays in the document ahead of this paragraph.
                        document.Add(new Paragraph("Error in RAS_EXT analysis: " + ex.Message));
                    }
            	}
            	else
            	{
            		// Reached when Host is null or does not implement IPlugInReportHost.
            		document.Add(new Paragraph("Error when generating pdf: No data found."));
            	}
            }
            catch (Exception ex)
            {
            	// Concatenating ex writes its ToString output, so the exception type, message and
            	// stack trace appear in the PDF.
            	document.Add(new Paragraph("Error when generating pdf: " + ex));
            }
            finally
            {
				// Runs on every path after a successful Open, so the file is closed and written
				// even when an error paragraph was the last thing added.
				document.Close();
            }
		}

        /// <summary>
        /// Renders every setup in AssaySetups, whether or not any well uses it: name, optional
        /// picture, theoretical wild-type histogram and a separator line. With
        /// nrOfAssaySetupsPerPage at 2, the counter i forces a page break after every second setup
        /// and adds two blank lines otherwise. With three setups, the first is followed by spacing,
        /// the second by a new page and the third by spacing.
        /// </summary>
        private void AddAssaySetupInfo(Document document, HistogramControl histogram)
        {
            int i = 0; // To keep track on what assay setup we are rendering.
            foreach (IRAS_EXTAssaySetupProvider assaySetup in AssaySetups)
            {
                #region Assay Setup
                document.Add(new Phrase(assaySetup.Name, titleTextFont_14));
                document.Add(Chunk.NEWLINE);
                if (assaySetup.AssayPicture != null)
                {
                    // The System.Drawing picture is converted through JPEG encoding before iText
                    // embeds it.
                    iTextSharp.text.Image bitmap = iTextSharp.text.Image.GetInstance(assaySetup.AssayPicture, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // ScaleToFit keeps the aspect ratio, so the picture ends up no wider than 360
                    // and no taller than 90 points.
                    bitmap.ScaleToFit(360, 90);
                    bitmap.Alignment = Element.ALIGN_LEFT;
                    document.Add(bitmap);
                }
                // A setup with no dispensation order gets no histogram, but its name and separator
                // are still written.
                AddTheoreticalHistogram(document, histogram, assaySetup, "Theoretical Histogram of Wild Type", textFont_10);

                // A horizontal line
                Paragraph p = new Paragraph("");
                // A run of underscores written as text serves as a horizontal rule between setups.
                p.Add(new Chunk("_____________________________________________________________________________"));
                p.Add(Chunk.NEWLINE);
                p.Add(Chunk.NEWLINE);
                document.Add(p);
                i++;
                // Example: i values 1 and 3 fall in the else branch and get spacing, while 2 and 4
                // start a new page.
                if (i % nrOfAssaySetupsPerPage == 0)
                {
                    document.NewPage();
                }
                else
                {
                    document.Add(Chunk.NEWLINE);
                    document.Add(Chunk.NEWLINE);
                }
                #endregion
            }
        }

        /// <summary>
        /// Writes the kit notice returned by the getter below as a single phrase in textFont.
        /// </summary>
        private void AddOnlyValidWithRalsatraKitsMessage(Document document, string keyword, Font textFont, Font keywordFont)
        {
            string message = GetOnlyValidWithRalsatraKitsMessage();
            Phrase phrase = new Phrase(message, textFont);
            document.Add(phrase);
        }
        #region IPlugIn - implementation


		/// <summary>
		/// Assigned by the hosting application; GeneratePdfReport works with it only when it is an
		/// IPlugInReportHost.
		/// </summary>
		public IPlugInHost Host
		{
			get; set;
		}

		public string Name
		{
			get; protected set;
		}

		public string Description
		{
			get; protected set;
		}

		/// <summary>
		/// Author and Version have protected setters and are never assigned in this class, so they
		/// stay null unless a subclass sets them.
		/// </summary>
		public string Author
		{
			get; protected set;
		}

		public string Version
		{
			get; protected set;
		}

		/// <summary>
		/// Empty: the class holds nothing that needs releasing, and the document is closed inside
		/// GeneratePdfReport.
		/// </summary>
		public void Dispose()
		{
		}

        #endregion
        #region Private methods

        private string GetPlugInVersion()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            return version.ToString(3);
        }

        /// <summary>
        /// Returns the required version rather than reading the running application. With the
        /// constructor's value this is 2.0.8; Unknown appears only when a subclass sets
        /// RequiredVersion to null.
        /// </summary>
        private string GetApplicationVersion()
        {
            if (RequiredVersion != null)
            {
                return RequiredVersion.ToString(3);
            }
            return "Unknown";
        }

        /// <summary>
        /// Builds WellAssaySetups. For each well, a setup matches when its dispensation order and
        /// the well's order without ES agree over the shorter of the two lengths. Example: well
        /// order GATCGA and setup order GATC compare their first four letters and match. Each well
        /// gets exactly one setup or null, and a second match throws. GetValidSetup applies the
        /// same prefix test, so a well given a setup here always passes it there.
        /// </summary>
        private void SetWellAssaySetups(IRunData run, int[] wells, List<IRAS_EXTAssaySetupProvider> setups)
        {
            Dictionary<int, IRAS_EXTAssaySetupProvider> wellAssaySetups = new Dictionary<int, IRAS_EXTAssaySetupProvider>();

            foreach (int well in wells)
            {
                IWellData wellData = run.GetWellData(well);
                // The prefix test uses the order without ES, so ES dispensations never affect
                // which setup is chosen.
                string dispOrder = wellData.GetDispensationOrderWithoutES();
                string origDispOrder = wellData.GetDispensationOrder();
                IRAS_EXTAssaySetupProvider wellSetup = null;
                foreach (IRAS_EXTAssaySetupProvider setup in setups)
                {
                    int validSize = Math.Min(dispOrder.Length, setup.DispensationOrder.Length);
                    string part1 = dispOrder.Substring(0, validSize);
                    string part2 = setup.DispensationOrder.Substring(0, validSize);

                    int[] moments = wellData.GetDispensationMomentsWithoutES();

                    if (part2.Equals(part1))
                    {
                        if (wellSetup == null)
                        {
                            wellSetup = setup;
                        }
                        else
                        {
                            // This plain Exception is not caught by the inner handler of
                            // GeneratePdfReport. The report therefore ends after the run info with
                            // the outer error paragraph.
                            throw new Exception("More than one assay with the same dispensation order exist");
                        }
                    }
                }
                // A null entry is stored for unmatched wells so that every selected well has a key
                // and later indexer lookups never throw; callers test the value for null instead.
                wellAssaySetups.Add(well, wellSetup);
            }
            // The whole map is replaced on each call, and its private setter leaves this method as
            // the only place that fills it.
            WellAssaySetups = wellAssaySetups;
        }

        /// <summary>
        /// Scans the run's events once. Any Error or Failed severity gives the errors text, which
        /// wins over warnings; otherwise any Warning gives the warnings text. With no events or a
        /// null array the result is an empty string, which GetRunInfoTable treats as no warning
        /// row.
        /// </summary>
        protected static string GetRunLogWarnings(IRun run)
        {
            string errorMessage = string.Empty;
            IEvent[] events = run.GetEvents();
            bool errorsDuringRun = false;
            bool warningsDuringRun = false;
            if (events != null)
            {
                foreach (IEvent evnt in events)
                {
                    if (evnt.Severity == EventSeverity.Error || evnt.Severity == EventSeverity.Failed)
                        errorsDuringRun = true;
                    if (evnt.Severity == EventSeverity.Warning)
                        warningsDuringRun = true;
                }
            }
            if (errorsDuringRun)
                errorMessage = RAS_EXTMessages.ErrorsDuringRun;
            else if (warningsDuringRun)
                errorMessage = RAS_EXTMessages.WarningsDuringRun;
            return errorMessage;
        }

        protected string GetOnlyValidWithRalsatraKitsMessage()
        {
            return RAS_EXTMessages.OnlyValidWithRalsatraKits;
        }

        /// <summary>
        /// Single-cell, borderless, white table spanning widthPercentage of the page. It is used
        /// for section titles and notes so that they align with the tables around them.
        /// </summary>
        protected PdfPTable GetTextTable(string text, Font font)
        {
            PdfPTable table = new PdfPTable(1);
            table.WidthPercentage = widthPercentage;
            table.SpacingAfter = 5;
            table.SpacingBefore = 1;
            table.HorizontalAlignment = Element.ALIGN_LEFT;
            table.DefaultCell.NoWrap = true;
            table.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.SplitRows = false;
            PdfPCell cell = GetCell(text, Color.White, font);
            cell.BorderWidth = 0;
            table.AddCell(cell);
            return table;
        }
        /// <summary>
        /// Two-column label/value table with 30/70 relative widths. Name, operator and start time
        /// always appear; instrument method, plate ID, barcode, reagent ID and the combined note
        /// appear only when present. A run-log warning, if any, spans both columns in bold at the
        /// end. A null run yields an empty table.
        /// </summary>
        protected virtual PdfPTable GetRunInfoTable(IRun run)
        {
            float[] colWidths = { 0.3f, 0.7f };
            PdfPTable table = new PdfPTable(colWidths);
            if (run != null)
            {
                table.SpacingBefore = 0;
                table.HorizontalAlignment = Element.ALIGN_LEFT;
                table.WidthPercentage = widthPercentage;

                table.AddCell(new Phrase("Run Name", textFont_10));
                table.AddCell(new Phrase(run.Name, textFont_10));
                table.AddCell(new Phrase("Operator", textFont_10));
                table.AddCell(new Phrase(run.CreatedBy, textFont_10));
                table.AddCell(new Phrase("Run Date/Time", textFont_10));
                table.AddCell(new Phrase(run.StartDate.ToString(), textFont_10));
                if (run.GetInstrumentSetup() != null)
                {
                    table.AddCell(new Phrase("Instrument Method", textFont_10));
                    table.AddCell(new Phrase(run.GetInstrumentSetup().Name, textFont_10));
                }
                // The run note and analysis note are gathered here, each on its own line. The Run
                // Note row is added only after the ID rows, so it comes last before the warning.
                StringBuilder sb = new StringBuilder();
                if (!string.IsNullOrEmpty(run.Note))
                {
                    sb.AppendLine(run.Note);
                }
                if (!string.IsNullOrEmpty(run.AnalysisNote))
                {
                    sb.AppendLine(run.AnalysisNote);
                }
                if (!string.IsNullOrEmpty(run.PlateID))
                {
                    table.AddCell(new Phrase("Plate ID", textFont_10));
                    table.AddCell(new Phrase(run.PlateID, textFont_10));
                }
                if (!string.IsNullOrEmpty(run.Barcode))
                {
                    table.AddCell(new Phrase("Barcode", textFont_10));
                    table.AddCell(new Phrase(run.Barcode, textFont_10));
                }
                if (!string.IsNullOrEmpty(run.ReagentID))
                {
                    table.AddCell(new Phrase("Reagent ID", textFont_10));
                    table.AddCell(new Phrase(run.ReagentID, textFont_10));
                }
                if (sb.Length > 0)
                {
                    table.AddCell(new Phrase("Run Note", textFont_10));
                    table.AddCell(new Phrase(sb.ToString(), textFont_10));
                }

                // The warning cell has Colspan 2 so it fills a whole row of the two-column table.
                string warning = GetRunLogWarnings(run);
                if (!string.IsNullOrEmpty(warning))
                {
                    PdfPCell errorCell = new PdfPCell(new Phrase(warning, textFont_10_bold));
                    errorCell.Colspan = 2;
                    table.AddCell(errorCell);
                }
            }
            return table;
        }

        /// <summary>
        /// Draws the ideal wild-type peak pattern for a setup from its WildType sequence and
        /// dispensation order. Bars sit at x = 0.5, 1.5 and so on. One blank slot is appended: a
        /// zero-height peak, a space in the label string and an x value only 0.24 past the previous
        /// one. With three peaks the x values are 0.5, 1.5, 2.5 and 2.74.
        /// </summary>
        protected virtual void AddTheoreticalHistogram(Document document, HistogramControl histogram, IRAS_EXTAssaySetupProvider assaySetup, string title, Font font)
        {
            if (!string.IsNullOrEmpty(assaySetup.DispensationOrder))
            {
                string disp = assaySetup.DispensationOrder;
                document.Add(new Phrase(title, font));
                document.Add(Chunk.NEWLINE);

                histogram.Clear();

                // Add a title
                histogram.Title = "";

                List<ValuePair<float, float>> peakHeights = BaseAnalysis.GetTheoreticalPeakHeights(assaySetup.WildType, disp);

                // One more x value than peaks, for the blank padding slot filled in below.
                double[] intensities = new double[peakHeights.Count + 1];
                for (int i = 0; i < intensities.Length; i++)
                {
                    intensities[i] = i + 0.5;
                }

                histogram.Histogram.Width = 0.5F;
                // Overwrites the last x value, which the loop set to n + 0.5, with n - 0.26, so
                // the padding slot sits just right of the last real bar.
                intensities[intensities.Length - 1] = intensities[intensities.Length - 2] + 0.24f;
                // The zero peak and the trailing space give the heights and labels one extra entry
                // each, matching the extra x value.
                peakHeights.Add(new ValuePair<float, float>(0, 0));
                disp += " ";
                histogram.SetIntensities(intensities, disp, peakHeights);

                // Rendered at 1000 by 200 pixels, the same 5:1 ratio as plotLength by plotHeight,
                // so ScaleToFit below halves it evenly to 500 by 100 points.
                System.IO.MemoryStream memoryStream = histogram.GetImageStream(1000, 200);
                // Rewound so that Image.FromStream reads the PNG from its start.
                memoryStream.Position = 0;

                System.Drawing.Image image = System.Drawing.Image.FromStream(memoryStream);
                iTextSharp.text.Image bitmap = iTextSharp.text.Image.GetInstance(image, System.Drawing.Imaging.ImageFormat.Png);
                bitmap.ScaleToFit(plotLength, plotHeight);

                document.Add(bitmap);
                image.Dispose();
                memoryStream.Dispose();
            }
        }

        /// <summary>
        /// Writes the summary table: a header row in headerColor and one row per well that has both
        /// an analysis result and an assay setup; other wells get no row. The row colour comes from
        /// GetBackgroundColor. Frequency and substitutions are filled only for mutation and
        /// potential-mutation results, and a warning icon marks rows whose quality is not OK. If
        /// any row shows the icon, a legend table follows.
        /// </summary>
        protected void AddOverviewResult(IRunData runData, Color headerColor, Document document, Dictionary<int, IRAS_EXTAnalysisMethodResult> analysisResults)
        {
            // Nothing at all is written when runData is not an IRun.
            IRun run = runData as IRun;
            if (run != null)
            {
                // The icon comes from the embedded resources and is scaled to fit 12 by 12 points;
                // the same image object is placed in every warning cell.
                iTextSharp.text.Image warningSign = iTextSharp.text.Image.GetInstance(Resources.Warning, ImageFormat.Png);
                warningSign.ScaleToFit(12, 12);

                // Relative column widths summing to 1.00, one per header cell below; row cells
                // must be added in the same eight-column order.
                float[] colWidths = { 0.05f, 0.14f, 0.15f, 0.20f, 0.10f, 0.17f, 0.13f, 0.06f };
                PdfPTable table = new PdfPTable(colWidths.Length);
                table.WidthPercentage = widthPercentage;
                table.HorizontalAlignment = Element.ALIGN_LEFT;
                table.DefaultCell.NoWrap = true;
                table.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.SplitRows = false;
                table.SetWidths(colWidths);

                table.AddCell(GetCell("Well", headerColor, textFont_9_bold));
                table.AddCell(GetCell("Assay Name", headerColor, textFont_9_bold));
                table.AddCell(GetCell("Sample ID", headerColor, textFont_9_bold));
                table.AddCell(GetCell("Result", headerColor, textFont_9_bold));
                table.AddCell(GetCell("Frequency [% units]", headerColor, textFont_9_bold));
                table.AddCell(GetCell("Nucleotide Substitution", headerColor, textFont_9_bold));
                table.AddCell(GetCell("Amino Acid Substitution", headerColor, textFont_9_bold));
                table.AddCell(GetCell("Info", headerColor, textFont_9_bold));

                int wellNr;
                IRAS_EXTAnalysisMethodResult res;
                bool anyWarning = false;
                bool anyPartialWarning = false;
                IRAS_EXTAssaySetupProvider usedAssaySetup;
                foreach (KeyValuePair<int, IRAS_EXTAnalysisMethodResult> kvp in analysisResults)
                {
                    // Reset for each well; anyWarning collects whether any row received the icon.
                    anyPartialWarning = false;
                    wellNr = kvp.Key;
                    res = kvp.Value;
                    // Indexing cannot fail here, because SetWellAssaySetups added a key, possibly
                    // with a null value, for every well that Analyze saw.
                    usedAssaySetup = WellAssaySetups[wellNr];

                    if ((res != null) && (usedAssaySetup != null))
                    {
                        // All eight cells start in failedColor and keep it only when the well has
                        // no mutation site result.
                        PdfPCell wellCell = GetCell(PlateFormat.WellName(PlateFormats.WellBased, wellNr), failedColor, textFont_8);
                        PdfPCell assayNameCell = GetCell(res.AssayName, failedColor, textFont_8);
                        PdfPCell sampleIdCell = GetCell(run.GetWellInfoSampleNote(wellNr), failedColor, textFont_8);
                        PdfPCell resultCell = GetCell(failedColor);
                        PdfPCell mutationFrequencyCell = GetCell(failedColor);
                        PdfPCell codonChangeCell = GetCell(failedColor);
                        PdfPCell aminoAcidChangeCell = GetCell(failedColor);
                        PdfPCell warningTextCell = GetCell(failedColor);

                        // Only site 0 is reported in the summary.
                        MutationSiteAnalysisResult siteResult = res.GetMutationSiteResult(0);
                        // From here headerColor holds the row colour. The header row was already
                        // added, so changing it does not alter the headers.
                        headerColor = failedColor;
                        if (siteResult != null)
                        {
                            headerColor = GetBackgroundColor(siteResult);
                            wellCell.BackgroundColor = new iTextSharp.text.Color(headerColor);
                            assayNameCell.BackgroundColor = new iTextSharp.text.Color(headerColor);
                            sampleIdCell.BackgroundColor = new iTextSharp.text.Color(headerColor);
                            // All cells are rebuilt in the colour GetBackgroundColor chose: a
                            // failed-quality site still gets failedColor, and other results get
                            // their result colour.
                            wellCell = GetCell(PlateFormat.WellName(PlateFormats.WellBased, wellNr), headerColor, textFont_8);
                            assayNameCell = GetCell(res.AssayName, headerColor, textFont_8);
                            sampleIdCell = GetCell(run.GetWellInfoSampleNote(wellNr), headerColor, textFont_8);
                            resultCell = GetCell(headerColor);
                            mutationFrequencyCell = GetCell(headerColor);
                            codonChangeCell = GetCell(headerColor);
                            aminoAcidChangeCell = GetCell(headerColor);
                            warningTextCell = GetCell(headerColor);
                            // Failed quality overrides the result flag: whatever the flag is, the
                            // Result cell says Failed Analysis and the icon is shown.
                            if (siteResult.Quality.Quality != Quality.Failed)
                            {
                                // A flag other than the three handled leaves the Result cell blank
                                // in the row colour.
                                switch (siteResult.Result)
                                {
                                    case MutationSiteResultFlag.WildType:
                                        // For wild type only the Result cell gets text; the
                                        // frequency and substitution cells stay empty.
                                        resultCell = GetCell(RAS_EXTMessages.WildType, wildTypeColor, textFont_8);
                                        break;
                                    case MutationSiteResultFlag.Mutation:
                                    case MutationSiteResultFlag.PotentialMutation:
                                        Color color = (siteResult.Result == MutationSiteResultFlag.Mutation) ? mutationColor : potentialMutationColor;
                                        string mutationText = (siteResult.Result == MutationSiteResultFlag.Mutation) ? RAS_EXTMessages.Mutation : RAS_EXTMessages.PotentialMutation;
                                        // The frequency is requested with nrOfFreqDecimals, one
                                        // decimal place, and printed through ToString.
                                        string mutationFrequency = siteResult.GetMutationFrequency(nrOfFreqDecimals).ToString();
                                        resultCell = GetCell(mutationText, color, textFont_8);
                                        mutationFrequencyCell = GetCell(mutationFrequency, color, textFont_8);
                                        if (usedAssaySetup.CodonChanges == null || usedAssaySetup.AminoAcidSubstitutions == null)
                                        {
                                            break;
                                        }
                                        // Both substitution tables are indexed by the site's
                                        // MutationId, so each must hold an entry for every id the
                                        // analysis can report for this setup.
                                        string codonChangeText = usedAssaySetup.CodonChanges[siteResult.MutationId];
                                        codonChangeCell = GetCell(codonChangeText, color, textFont_8);
                                        string aminoAcidSubstitutionText = usedAssaySetup.AminoAcidSubstitutions[siteResult.MutationId];
                                        aminoAcidChangeCell = GetCell(aminoAcidSubstitutionText, color, textFont_8);

                                        break;
                                }
                                // A quality between OK and Failed keeps the result text but adds
                                // the warning icon.
                                if (siteResult.Quality.Quality != Quality.OK)
                                {
                                    anyPartialWarning = true;
                                }
                            }
                            else
                            {
                                resultCell = GetCell("Failed Analysis", headerColor, textFont_8);
                                anyPartialWarning = true;
                            }
                        }
                        else
                        {
                            // No site result at all: the row stays in failedColor with Failed
                            // Analysis and the icon.
                            resultCell = GetCell("Failed Analysis", headerColor, textFont_8);
                            anyPartialWarning = true;
                        }
                        // The icon cell takes the row colour so that it blends into the row.
                        if (anyPartialWarning)
                        {
                            warningTextCell = GetCell(warningSign, headerColor);
                        }

                        // Cell order must match the header order above for the columns to line up.
                        table.AddCell(wellCell);
                        table.AddCell(assayNameCell);
                        table.AddCell(sampleIdCell);
                        table.AddCell(resultCell);
                        table.AddCell(mutationFrequencyCell);
                        table.AddCell(codonChangeCell);
                        table.AddCell(aminoAcidChangeCell);
                        table.AddCell(warningTextCell);
                    }
                    anyWarning |= anyPartialWarning;
                }
                document.Add(table);
                // The legend is written once, and only if at least one row carried the icon.
                if (anyWarning)
                {
                    PdfPTable warningExplanationTable;
                    { // Table for Warning Explanation message
                        float[] colWidthsWarningExplanation = { 0.05f, 0.95f };
                        warningExplanationTable = new PdfPTable(colWidthsWarningExplanation.Length);
                        warningExplanationTable.HorizontalAlignment = Element.ALIGN_LEFT;
                        warningExplanationTable.DefaultCell.NoWrap = true;
                        warningExplanationTable.DefaultCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        warningExplanationTable.SplitRows = false;
                        warningExplanationTable.SetWidths(colWidthsWarningExplanation);
                        warningExplanationTable.SpacingBefore = 2;

                        // Both legend cells are white and borderless, so the legend reads as a
                        // note rather than as a table row.
                        PdfPCell warningSignCell = GetCell(warningSign, Color.White);
                        warningSignCell.BorderWidth = 0;
                        PdfPCell warningExplanationCell = GetCell(RAS_EXTMessages.WarningSignExplanation, Color.White, textFont_8);
                        warningExplanationCell.BorderWidth = 0;
                        warningExplanationTable.AddCell(warningSignCell);
                        warningExplanationTable.AddCell(warningExplanationCell);
                    }
                    document.Add(warningExplanationTable);
                }
            }
        }
        /// <summary>
        /// Maps a site result to its row colour. Failed quality, or any flag other than wild type,
        /// mutation and potential mutation, gives failedColor.
        /// </summary>
        protected Color GetBackgroundColor(MutationSiteAnalysisResult RAS_EXTResult)
        {
            Color headerColor = failedColor;
            {
                if (RAS_EXTResult.Quality.Quality != Quality.Failed)
                {
                    if (RAS_EXTResult.Result == MutationSiteResultFlag.WildType)
                    {
                        headerColor = wildTypeColor;
                    }
                    else if (RAS_EXTResult.Result == MutationSiteResultFlag.Mutation)
                    {
                        headerColor = mutationColor;
                    }
                    else if (RAS_EXTResult.Result == MutationSiteResultFlag.PotentialMutation)
                    {
                        headerColor = potentialMutationColor;
                    }
                }
            }
            return headerColor;
        }
        /// <summary>
        /// Writes one section per analysed well: well info, pyrogram image, result table and a
        /// separator line. Wells without a method result, a setup or an analysis result are
        /// skipped. Two counters decide page breaks. Wild-type results with OK quality, and wells
        /// without a site result, count as OK; everything else counts as partial. A page holds at
        /// most three OK sections, or two when any section on it is partial.
        /// </summary>
        protected void AddDetailedResults(IRunData run, Document document, Dictionary<int, IRAS_EXTAnalysisMethodResult> analysisMethodResults, PyrogramControl pyrogram, HistogramControl histogram, PdfWriter writer)
        {
            int noOfOK = 0;
            int noOfPartial = 0;
            int wellNr;

            // pageNo is the page the counters refer to; it advances by one at each forced break.
            int pageNo = writer.CurrentPageNumber;
            foreach (KeyValuePair<int, IRAS_EXTAnalysisMethodResult> kvp in analysisMethodResults)
            {
                wellNr = kvp.Key;
                IRAS_EXTAssaySetupProvider usedAssaySetup = WellAssaySetups[wellNr];
                if ((kvp.Value != null) && (usedAssaySetup != null))
                {
                    IRAS_EXTAnalysisResult result = kvp.Value.GetAnalysisResult(0);
                    if (result != null)
                    {
                        MutationSiteAnalysisResult siteResult = result.GetMutationSiteResult();
                        // The temporary copies include the well about to be written, so the break
                        // decision sees the page as it would be with this well added. The real
                        // counters change only after the well is drawn.
                        int noOfOKTemp = noOfOK;
                        int noOfPartialTemp = noOfPartial;
                        if (siteResult != null)
                        {
                            if (siteResult.Result == MutationSiteResultFlag.WildType && siteResult.Quality.Quality == Quality.OK)
                            {
                                ++noOfOKTemp;
                            }
                            else
                            {
                                ++noOfPartialTemp;
                            }
                        }
                        else
                        {
                            ++noOfOKTemp;
                        }

                        // Trace with all OK wells: the first three give totals 1, 2 and 3, and the
                        // third stays because OK is not above 3; the fourth gives 4 and breaks.
                        // With OK, OK and then a partial well, the total reaches 3 with a partial
                        // present, so the partial well starts a new page.
                        if ((noOfOKTemp + noOfPartialTemp) > 2)
                        {
                            if (noOfOKTemp > 3 || noOfPartialTemp != 0)
                            {
                                // The counters restart at zero, and the current well is counted
                                // after it is drawn, making it the first section of the new page.
                                noOfOK = 0;
                                noOfPartial = 0;
                                // NewPage is skipped when the writer has already moved past
                                // pageNo, for example after the previous section overflowed onto a
                                // new page; pageNo advances either way.
                                if (writer.CurrentPageNumber == pageNo)
                                {
                                    document.NewPage();
                                }
                                pageNo++;
                            }
                        }
                        //
                        // Well Info
                        //
                        if (run is IRun)
                            document.Add(WellInfoParagraph(run as IRun, wellNr));

                        //
                        // Pyrogram
                        //
                        AddPyrogram(run, result, document, wellNr, pyrogram);
                        // Blank line between the pyrogram image and the result table.
                        document.Add(Chunk.NEWLINE);

                        //
                        // Tables
                        //
                        AddResultTables(usedAssaySetup, document, result);

                        Paragraph p = new Paragraph("");
                        p.Add(new Chunk("_____________________________________________________________________________"));
                        p.Add(Chunk.NEWLINE);
                        p.Add(Chunk.NEWLINE);
                        document.Add(p);

                        // Commits the same classification the temporary copies used, now for the
                        // well just written.
                        if (siteResult != null)
                        {
                            if (siteResult.Result == MutationSiteResultFlag.WildType && siteResult.Quality.Quality == Quality.OK)
                            {
                                ++noOfOK;
                            }
                            else
                            {
                                ++noOfPartial;
                            }
                        }
                        else
                        {
                            ++noOfOK;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a theoretical histogram for a mixture of two alternatives of the main region
        /// around site 0, each weighted by its measured frequency. For each alternative whose
        /// VariablePositions equals wildType or mutation, the ideal intensities are multiplied by
        /// the frequency fraction and added into peakHeights from the region's start position on.
        /// The mutation share is also stored as a negative value for the non-specific subtraction
        /// layer. Padding, rendering and scaling follow AddTheoreticalHistogram, with region
        /// shading added.
        /// </summary>
        protected virtual void AddResultCombination(Document document, HistogramControl histogram, IRAS_EXTAnalysisResult result, string wildType, string mutation, string title, Font font)
        {
            if (result != null)
            {
                string dispOrder = result.GetDispensationOrder();
                if (!string.IsNullOrEmpty(dispOrder))
                {
                    string sequence = result.GetSequenceToAnalyze();
                    TheoreticalHistogram histogramRAS_EXT = new TheoreticalHistogram(sequence, dispOrder);
                    // The region that RAS_EXTUtils reports for site 0; its alternatives and start
                    // position drive the loop below.
                    SequenceRegion mainRegion = RAS_EXTUtils.GetRegionIncludingSite(0, histogramRAS_EXT);

                    document.Add(new Phrase(title, font));
                    document.Add(Chunk.NEWLINE);

                    histogram.Clear();

                    // Add a title
                    histogram.Title = "";

                    List<ValuePair<float, float>> peakHeights = BaseAnalysis.GetTheoreticalPeakHeights(sequence, dispOrder);

                    // One slot per x value, n + 1 in all; only positions touched by the mutation
                    // alternative get a value, and the rest stay zero.
                    float[] substductIntensity = new float[peakHeights.Count + 1];

                    // Frequencies are divided by 100 to give fractions, for example 70 becomes 0.7
                    // and 30 becomes 0.3.
                    float wildTypeFrequency = (float)(float)result.GetMutationSiteResult().GetWildTypeFrequency() / (float)100;
                    float mutationFrequency = (float)(float)result.GetMutationSiteResult().GetMutationFrequency() / (float)100;

                    foreach (TheoreticalAlternative subSequence in mainRegion.TheoreticalAlternatives)
                    {
                        if (subSequence.VariablePositions == wildType || subSequence.VariablePositions == mutation)
                        {
                            float intensity;
                            // Each matching alternative starts again at the region start, so
                            // wild-type and mutation contributions land on the same peak slots and
                            // add up.
                            int subsequencenr = mainRegion.GetStartPosition();
                            for (int i = 0; i < subSequence.Length; i++)
                            {
                                intensity = (float)subSequence.GetIdealIntensity(i);

                                // A pair whose two values differ is reset to zero before its first
                                // weighted add. After that add both values are equal, so a second
                                // alternative adds onto the pair instead of resetting it. Example:
                                // a pair (1, 0) with intensity 1 becomes (0.7, 0.7) from the wild
                                // type at 0.7, then (1.0, 1.0) after the mutation adds 0.3. Pairs
                                // that start equal keep their height and receive the additions on
                                // top.
                                if (peakHeights[subsequencenr].Value1 != peakHeights[subsequencenr].Value2)             // to correct the values if they are greater than 100%
                                {
                                    peakHeights[subsequencenr].Value1 = 0;
                                    peakHeights[subsequencenr].Value2 = 0;
                                }

                                if (subSequence.VariablePositions == wildType)
                                {
                                    peakHeights[subsequencenr].Value1 += intensity * wildTypeFrequency;
                                    peakHeights[subsequencenr].Value2 += intensity * wildTypeFrequency;
                                }
                                else
                                {
                                    peakHeights[subsequencenr].Value1 += intensity * mutationFrequency;
                                    peakHeights[subsequencenr].Value2 += intensity * mutationFrequency;
                                    // Assignment, not addition: the subtraction slot holds only
                                    // the last mutation contribution for its position, for example
                                    // -0.3 for intensity 1 at 30 percent.
                                    substductIntensity[subsequencenr] = -intensity * mutationFrequency;
                                }

                                // The region start plus the alternative's length must stay within
                                // peakHeights, otherwise the indexer throws.
                                subsequencenr++;
                            }
                        }
                    }
                    // The values on the x axis
                    double[] intensities = new double[peakHeights.Count + 1];
                    for (int i = 0; i < intensities.Length; i++)
                    {
                        intensities[i] = i + 0.5;
                    }



                    histogram.Histogram.Width = 0.5F;
                    // The padding slot gets no subtraction.
                    substductIntensity[substductIntensity.Length - 1] = 0;
                    // Same padding as AddTheoreticalHistogram: the extra x value sits 0.24 past
                    // the last bar.
                    intensities[intensities.Length - 1] = intensities[intensities.Length - 2] + 0.24f;
                    peakHeights.Add(new ValuePair<float, float>(0, 0));
                    dispOrder += " ";
                    histogram.SetIntensities(intensities, dispOrder, peakHeights);
                    // The subtraction array has n + 1 entries, matching the x values and the
                    // padded peak list.
                    histogram.SetNonSpecificSignalSubstraction(substductIntensity);
                    { // Set regions if there are
                      // Set regions
                        int[] verticalRegionLimits;
                        // Region types and run numbers per dispensation shade the histogram. Both
                        // arrays are empty when the result lacks a sequence or dispensation order,
                        // or when their lengths disagree.
                        DispensationRegionType[] regionTypes = RegionTypes(result);
                        verticalRegionLimits = WhatRegionIsTheDispensationPartOf(result, regionTypes);
                        {
                            // Rendered at 1000 by 200 pixels and scaled to 500 by 100 points, as
                            // for the other plots.
                            histogram.SetRegions(regionTypes, verticalRegionLimits);

                            System.IO.MemoryStream memoryStream = histogram.GetImageStream(1000, 200);
                            memoryStream.Position = 0;

                            System.Drawing.Image image = System.Drawing.Image.FromStream(memoryStream);
                            iTextSharp.text.Image bitmap = iTextSharp.text.Image.GetInstance(image, System.Drawing.Imaging.ImageFormat.Png);
                            bitmap.ScaleToFit(plotLength, plotHeight);

                            document.Add(bitmap);
                            image.Dispose();
                            memoryStream.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the measured signal of one well with its baseline, reagent labels and peak
        /// heights. When a mutation site result exists it also shades the dispensation regions. It
        /// then overlays the compensated theoretical histograms of all regions at the dispensation
        /// moments, renders the control and adds it as an image. The image is added on every path;
        /// the data calls run only when run and the well's setup are non-null and the well has at
        /// least one dispensation moment.
        /// </summary>
        private void AddPyrogram(IRunData run, IRAS_EXTAnalysisResult result, Document document, int wellNr, PyrogramControl pyrogram)
        {
            IRAS_EXTAssaySetupProvider usedAssaySetup = WellAssaySetups[wellNr];

            if (run != null && usedAssaySetup != null)
            {
                pyrogram.Clear();

                string reactiveDisp, activatorDisp;
                // Splits the well's full dispensation order into two strings; activatorDisp
                // provides the reagent labels.
                AnalysisUtils.ConvertDispensationOrders(run.GetWellData(wellNr).GetDispensationOrder(), out reactiveDisp, out activatorDisp);

                double[] intensities = run.GetWellData(wellNr).GetInstensities();
                int[] timestamps = run.GetWellData(wellNr).GetIntensityTimestamps();

                double[] offsets = run.GetBaseLineOffsets(wellNr);
                int[] moments = run.GetWellData(wellNr).GetDispensationMoments(); // This includes also dispensations by enzyme.
                int[] momentsWithoutEnz = run.GetWellData(wellNr).GetDispensationMomentsWithoutES(); // This includes no dispensations by enzyme

                // Positions in timestamps matching each non-ES dispensation moment, computed on
                // the untrimmed timestamps. Trimming below only cuts a tail, so these earlier
                // positions stay valid.
                int[] timestampIndices = AnalysisUtils.GetDispIndices(momentsWithoutEnz, timestamps);
                double[] signalValues = run.GetSignalValues(wellNr);

                if (moments.Length > 0)
                {
                    // Baseline offsets are placed at the non-ES moments, while the reagent labels
                    // use all moments including ES.
                    pyrogram.SetBaseLine(momentsWithoutEnz, offsets);

                    pyrogram.SetReagents(moments, activatorDisp); //to treat the ES dispensation como o último reagente para poder visualizar
                    pyrogram.SetPeakHeights(signalValues);

                    // To avoid every intensity up to the abundant dispensation having the hight of the peak so its skewed to the left
                    RemoveAbundantDispensations(ref intensities, ref timestamps, moments);

                    // The trimmed arrays are passed, so samples beyond the cut-off are not drawn.
                    pyrogram.SetIntensities(timestamps, intensities, timestampIndices);

                    // Region shading is drawn only when the analysis produced a mutation site
                    // result.
                    if (result.GetMutationSiteResult() != null)
                    {
                        // Get the regions to visualize in the pyrogram
                        // The Non-red vs Red
                        DispensationRegionType[] regionTypes;
                        // RAS_EXT vs Non-RAS_EXT
                        int[] regionNr;
                        regionTypes = RegionTypes(result);
                        regionNr = WhatRegionIsTheDispensationPartOf(result, regionTypes);
                        // To be on RAS_EXT want to set all -1 to 0, -1 indicates that we are on no alternative
                        for (int i = 0; i < regionNr.Length && i < regionTypes.Length; i++)
                        {
                            // Gaps are folded into region 0 and shown as in-phase, so every
                            // dispensation gets shading. Example: types In, Out, Non with numbers
                            // 0, 1, -1 become In, Out, In with 0, 1, 0. The loop stops at the
                            // shorter array, so empty arrays pass through unchanged.
                            regionNr[i] = regionNr[i] >= 0 ? regionNr[i] : 0;
                            regionTypes[i] = regionTypes[i] != DispensationRegionType.NonRegionRegion ? regionTypes[i] : DispensationRegionType.InPhase;
                        }

                        // Show the red regions in the Pyrogram too
                        pyrogram.SetRegions(regionTypes, regionNr);
                    }

                    // Instead of ((IAnalysisMethodResult)RAS_EXTResult).GetHistogram() so it shows the calculated pattern and not just the selected results
                    // Add the histograms
                    List<decimal> checkpointList = new List<decimal>();
                    // Concatenates the compensated theoretical histograms of all regions in region
                    // order; empty ones add nothing.
                    for (int i = 0, noOfRegions = result.GetNrOfRegions(); i < noOfRegions; i++)
                    {
                        decimal[] thisRegionHistogram;
                        thisRegionHistogram = result.GetRegionCompensatedTheoreticalHistograms(i);
                        if (thisRegionHistogram.Length > 0)
                        {
                            checkpointList.AddRange(thisRegionHistogram);
                        }
                    }
                    string validDispositionOrder;
                    int[] validMoments, validMomentsWithoutEnz;
                    // Trims the well's moments to the setup's length. The outputs cannot be null
                    // here: the well got this setup in SetWellAssaySetups through the same prefix
                    // test that GetValidSetup applies.
                    GetValidSetup(run.GetWellData(wellNr), usedAssaySetup, out validDispositionOrder, out validMoments, out validMomentsWithoutEnz);

                    // Pads with zeros or cuts from the end so that there is exactly one checkpoint
                    // per kept non-ES moment. Example: 10 checkpoints and 12 moments give missing
                    // -2, so two zeros are appended; 14 checkpoints give missing 2, so the last
                    // two are removed.
                    int missing = checkpointList.Count - validMomentsWithoutEnz.Length;
                    if (missing < 0)
                    {
                        for (int i = 0; i < -missing; i++)
                            checkpointList.Add(0);
                    }
                    else if (missing > 0)
                    {
                        checkpointList.RemoveRange(checkpointList.Count - missing, missing);
                    }
                    decimal[] checkpoints = new decimal[checkpointList.Count];
                    checkpointList.CopyTo(checkpoints);

                    pyrogram.Histogram.Width = 15000f;        // the width of the dispensation window
                    pyrogram.Histogram.BarAlignment = Sellezo.MelvaRio.Gui.UserControls.PyroChartControl.Alignment.Center;
                    pyrogram.Histogram.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal; //fix a setting, not user changeable
                    pyrogram.Histogram.Transparent = false;                      // transparency of the colors, white to show correct histograms with alpha encoded in colors  
                    pyrogram.Histogram.Color = Colors.OverlaidHistogramColor;

                    // Bars are centred on the kept non-ES moments, one checkpoint each.
                    pyrogram.SetHistograms(validMomentsWithoutEnz, checkpoints);
                    pyrogram.ShowHistograms = true;
                }
            }
            // Add the title
            pyrogram.Title = "";

            // Rendered at 1000 by 200 pixels and fitted to 500 by 100 points, like every other
            // plot.
            System.IO.MemoryStream pyrogramMemStream = pyrogram.GetImageStream(1000, 200);
            pyrogramMemStream.Position = 0;
            System.Drawing.Image pyrogramimage = System.Drawing.Image.FromStream(pyrogramMemStream);
            iTextSharp.text.Image pyrogrambitmap = iTextSharp.text.Image.GetInstance(pyrogramimage, System.Drawing.Imaging.ImageFormat.Png);
            pyrogrambitmap.ScaleToFit(plotLength, plotHeight);
            document.Add(pyrogrambitmap);
            pyrogramimage.Dispose();
            pyrogramMemStream.Dispose();
        }

        /// <summary>
        /// Drops the tail of the trace. Samples are kept while their timestamp is below the last
        /// dispensation moment plus 60000, and the loop stops at the first sample that reaches that
        /// limit. Example: with a last moment of 500000 the limit is 560000, so a sample at 559990
        /// is kept, while one at 560000 and everything after it are dropped. The arrays are
        /// returned unchanged when there are no moments or their lengths differ.
        /// </summary>
        protected static void RemoveAbundantDispensations(ref double[] intensities, ref int[] timestamps, int[] dispensationMoments)
        {
            if (dispensationMoments.Length > 0 && timestamps.Length == intensities.Length)
            {

                List<int> validTimestamps = new List<int>();
                List<double> validIntensities = new List<double>();

                int upToTime = (dispensationMoments[dispensationMoments.Length - 1] + 60000);// To be on the safe side are not the last two ...

                for (int i = 0; i < timestamps.Length; ++i)
                {
                    // The break treats timestamps as ascending; samples after the first one at the
                    // limit are not inspected.
                    if (timestamps[i] >= upToTime)
                    {
                        break;
                    }
                    else
                    {
                        validTimestamps.Add(timestamps[i]);
                        validIntensities.Add(intensities[i]);
                    }
                }
                timestamps = validTimestamps.ToArray();
                intensities = validIntensities.ToArray();
            }
        }

        /// <summary>
        /// Classifies each dispensation by the region it falls in. It builds a theoretical
        /// histogram from the analysed sequence and dispensation order and walks its regions with
        /// GetRegionAtDispensation. Out-of-phase and in-phase regions map to their types; a
        /// dispensation beyond all regions, or in a region of any other kind, becomes
        /// NonRegionRegion. The array has one entry per letter of the order, or is empty when the
        /// result, its sequence or its order is missing.
        /// </summary>
        protected DispensationRegionType[] RegionTypes(IRAS_EXTAnalysisResult result)
        {
            if (result != null)
            {
                string dispOrder = result.GetDispensationOrder();
                string sequence = result.GetSequenceToAnalyze();
                if (!string.IsNullOrEmpty(sequence) && !string.IsNullOrEmpty(dispOrder))
                {
                    DispensationRegionType[] regions = new DispensationRegionType[dispOrder.Length];
                    // Cannot show exactly what sequence was evaluated, only in the beginning
                    TheoreticalHistogram histogram = new TheoreticalHistogram(sequence, dispOrder);
                    for (int i = 0; i < regions.Length; i++)
                    {
                        SequenceRegion region = GetRegionAtDispensation(histogram, i);
                        if (region is OutOfPhaseRegion)
                        {
                            regions[i] = DispensationRegionType.OutOfPhase;
                        }
                        else if (region is InPhaseRegion)
                        {
                            regions[i] = DispensationRegionType.InPhase;
                        }
                        else
                        {
                            regions[i] = DispensationRegionType.NonRegionRegion;
                        }
                    }
                    return regions;
                }
            }
            return new DispensationRegionType[0];
        }

        /// <summary>
        /// Numbers the runs of equal region types. The count rises whenever a dispensation's type
        /// differs from the previous one, and NonRegionRegion dispensations get -1. Index 0 is
        /// always 0, whatever its type. Example: In, In, Out, Non, Out gives 0, 0, 1, -1, 2,
        /// because the Out after the gap differs from the gap's type. An empty array is returned
        /// when the lengths of regionTypes and the order disagree.
        /// </summary>
        protected int[] WhatRegionIsTheDispensationPartOf(IRAS_EXTAnalysisResult result, DispensationRegionType[] regionTypes)
        {
            if (result != null)
            {
                string dispOrder = result.GetDispensationOrder();
                if (!string.IsNullOrEmpty(dispOrder) && regionTypes.Length == dispOrder.Length && dispOrder.Length > 0)
                {
                    // Cannot show exactly what sequence was evaluated, only in the beginning
                    int[] regionNr = new int[dispOrder.Length];
                    DispensationRegionType currentRegion = regionTypes[0];
                    int nrOfRegions = 0;
                    for (int i = 1; i < regionNr.Length; i++)
                    {
                        DispensationRegionType region = regionTypes[i];
                        if (region == DispensationRegionType.NonRegionRegion)
                        {
                            regionNr[i] = -1;
                        }
                        else if (region != currentRegion)
                        {
                            nrOfRegions++;
                            regionNr[i] = nrOfRegions;
                        }
                        else
                        {
                            regionNr[i] = nrOfRegions;
                        }
                        currentRegion = region;
                    }
                    return regionNr;
                }
            }
            return new int[0];
        }

        /// <summary>
        /// Maps a dispensation index to a region by subtracting each region's dispensation count in
        /// turn. Example: with regions of 4 and 6 dispensations, index 5 becomes 1 after the first
        /// region and falls in the second; index 10 exceeds both and returns null. Every entry of
        /// Regions must be a SequenceRegion, otherwise the as cast gives null and reading its order
        /// throws.
        /// </summary>
        protected SequenceRegion GetRegionAtDispensation(TheoreticalHistogram theoreticalHistogram, int nr)
        {
            for (int i = 0; i < theoreticalHistogram.Regions.Count; i++)
            {
                SequenceRegion region = theoreticalHistogram.Regions[i] as SequenceRegion;
                if (nr < region.DispensationOrder.Length)
                {
                    return region;
                }
                else
                {
                    nr -= region.DispensationOrder.Length;
                }
            }
            return null;
        }

        /// <summary>
        /// A null result writes no table.
        /// </summary>
        protected void AddResultTables(IRAS_EXTAssaySetupProvider assaySetup, Document document, IRAS_EXTAnalysisResult result)
        {
            if (result != null)
            {
                AddMutationSiteTable(assaySetup, document, result);
            }
        }

        /// <summary>
        /// Writes the well's result table with labels in the 20 percent column and values in the 80
        /// percent column. It lists the result; for non-wild-type results, the frequency and any
        /// nucleotide and amino acid substitutions; then quality and warnings. The table reaches
        /// the document only when the general result is non-null, so a well without one gets no
        /// table at all.
        /// </summary>
        protected void AddMutationSiteTable(IRAS_EXTAssaySetupProvider assaySetup, Document document, IRAS_EXTAnalysisResult result)
        {
            float[] colWidths = { 0.20f, 0.80f };
            PdfPTable table = InitializeResultTable(colWidths);
            table.WidthPercentage = widthPercentage;

            PolymorphismAnalysisResult generalResult = result.GetGeneralResultOfMutationSite();
            MutationSiteAnalysisResult siteResult = result.GetMutationSiteResult();

            table.AddCell(new Phrase("Result", textFont_8));
            if (siteResult != null)
            {
                Font thisTextFont = textFont_8;
                if (siteResult.Result == MutationSiteResultFlag.WildType)
                {
                    table.AddCell(new Phrase(RAS_EXTMessages.WildType, textFont_8_bold));
                    thisTextFont = textFont_6;
                }
                else if (siteResult.Result == MutationSiteResultFlag.Mutation)
                {
                    table.AddCell(new Phrase(RAS_EXTMessages.Mutation, textFont_8_bold));
                }
                else
                {
                    // Any flag other than wild type and mutation is shown as a potential mutation.
                    table.AddCell(new Phrase(RAS_EXTMessages.PotentialMutation, textFont_8_bold));
                }
                if (siteResult.Result != MutationSiteResultFlag.WildType)
                {
                    table.AddCell(new Phrase("Frequency", thisTextFont));
                    // A non-negative LOD value appends its description, giving text of the form
                    // frequency % units (LOD: description).
                    if (siteResult.GetMutationLoD().LodValue >= 0)
                    {
                        table.AddCell(new Phrase(siteResult.GetMutationFrequency(nrOfFreqDecimals).ToString() + " % units" + " (LOD: " + siteResult.GetMutationLoD().Description + ")", thisTextFont));
                    }
                    else
                    {
                        table.AddCell(new Phrase(siteResult.GetMutationFrequency(nrOfFreqDecimals).ToString() + " % units", thisTextFont));
                    }
                    // Each substitution row is added only when the setup provides that table. When
                    // present, the table is indexed by MutationId as in the summary.
                    bool codonChange = assaySetup.CodonChanges != null ? true : false;
                    bool aminoAcidChange = assaySetup.AminoAcidSubstitutions != null ? true : false;
                    if (codonChange)
                    {
                        table.AddCell(new Phrase("Nucleotide Substitution", thisTextFont));
                        {
                            string codonChangeText = assaySetup.CodonChanges[siteResult.MutationId];
                            table.AddCell(new Phrase(codonChangeText, thisTextFont));
                        }
                    }
                    if (aminoAcidChange)
                    {
                        table.AddCell(new Phrase("Amino Acid Substitution", thisTextFont));
                        {
                            string codonChangeText = assaySetup.AminoAcidSubstitutions[siteResult.MutationId];
                            table.AddCell(new Phrase(codonChangeText, thisTextFont));
                        }
                    }
                }
            }
            else
            {
                table.AddCell(new Phrase("None", textFont_8_bold));
            }

            if (generalResult != null)
            {
                string quality = AnalysisUtils.ConvertQualityToString(generalResult.Quality.Quality);
                table.AddCell(new Phrase("Quality", textFont_8));
                table.AddCell(new Phrase(quality, textFont_8));

                // A null paragraph means there are no warnings, and then the Warnings row is left
                // out.
                Paragraph warningParagraph = GetWarningParagraph(generalResult);
                if (warningParagraph != null)
                {
                    table.AddCell(new Phrase("Warnings", textFont_8));
                    table.AddCell(warningParagraph);
                }
                document.Add(table);
            }
        }

        /// <summary>
        /// Creates the two-column result table. colWidths must hold exactly two values, because
        /// SetWidths rejects an array whose length differs from the column count. KeepTogether
        /// moves the whole table to the next page instead of splitting it when it does not fit in
        /// the remaining space.
        /// </summary>
        protected static PdfPTable InitializeResultTable(float[] colWidths)
        {
            PdfPTable table = new PdfPTable(2);
            table.HorizontalAlignment = Element.ALIGN_LEFT;
            table.DefaultCell.NoWrap = true;
            table.DefaultCell.VerticalAlignment = Element.ALIGN_TOP;
            table.SplitRows = false;
            table.KeepTogether = true;
            table.WidthPercentage = widthPercentage;
            table.SetWidths(colWidths);
            return table;
        }

        /// <summary>
        /// Joins the quality warnings with a line break between them but not after the last, so two
        /// warnings give message, break, message. Returns null when the list is empty so that
        /// callers can omit the row.
        /// </summary>
        protected Paragraph GetWarningParagraph(PolymorphismAnalysisResult result)
        {
            Paragraph paragraph = new Paragraph("");
            paragraph.KeepTogether = true;
            paragraph.Leading = 10;
            bool addNewLine = false;
            foreach (Warning warning in result.Quality.Warnings)
            {
                if (addNewLine)
                {
                    paragraph.Add(Chunk.NEWLINE);
                }
                paragraph.Add(new Chunk(warning.Message, textFont_8));
                addNewLine = true;
            }
            return addNewLine ? paragraph : null;
        }

        /// <summary>
        /// Well name, assay name and sample ID are always written, the note line only when
        /// non-empty. KeepTogether keeps the lines on one page.
        /// </summary>
        protected virtual Paragraph WellInfoParagraph(IRun run, int wellID)
        {
            Paragraph paragraph = new Paragraph("");
            paragraph.KeepTogether = true;
            paragraph.Leading = 10;
            paragraph.Add(new Chunk("Well: " + PlateFormat.WellName(PlateFormats.WellBased, wellID), textFont_10_bold));
            paragraph.Add(Chunk.NEWLINE);

            paragraph.Add(new Chunk("Assay: " + run.GetWellSetupName(wellID), textFont_10));
            paragraph.Add(Chunk.NEWLINE);

            paragraph.Add(new Chunk("Sample ID: " + run.GetWellInfoSampleNote(wellID), textFont_10));
            paragraph.Add(Chunk.NEWLINE);

            string note = run.GetWellInfoNote(wellID);
            if (!string.IsNullOrEmpty(note))
            {
                paragraph.Add(new Chunk("Note: " + note, textFont_10));
                paragraph.Add(Chunk.NEWLINE);
            }

            return paragraph;
        }

        /// <summary>
        /// Empty cell in the given background colour, used as a placeholder in summary rows.
        /// </summary>
        private PdfPCell GetCell(Color color)
        {
            PdfPCell cell = new PdfPCell();
            cell.BackgroundColor = new iTextSharp.text.Color(color);
            return cell;
        }

        /// <summary>
        /// Image cell centred both ways, used for the warning icon.
        /// </summary>
        private PdfPCell GetCell(iTextSharp.text.Image image, Color color)
        {
            PdfPCell cell = new PdfPCell(image);
            cell.BackgroundColor = new iTextSharp.text.Color(color);
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            return cell;
        }

        private PdfPCell GetCell(string text, Color color, Font font)
        {
            return GetCell(text, color, font, 1);
        }

        /// <summary>
        /// Every text cell goes through here, converting the System.Drawing colour into an iText
        /// colour.
        /// </summary>
        private PdfPCell GetCell(string text, Color color, Font font, int colSpan)
        {
            PdfPCell cell = new PdfPCell(new Phrase(text, font));
            cell.BackgroundColor = new iTextSharp.text.Color(color);
            cell.Colspan = colSpan;
            return cell;
        }
        #region GetValidSetup
        /// <summary>
        /// Finds the dispensation order and dispensation moments of a well that
        /// correspond to the specified assay setup. Dispensations beyond the
        /// length of the assay setup's dispensation order are removed.
        /// If the well's dispensation order does not match the assay setup,
        /// all out values are null.
        /// </summary>
        /// <param name="wellData">WellData to extract valid dispensations for.</param>
        /// <param name="assaySetup">The assay setup.</param>
        /// <param name="validDispensationOrder">The valid dispensation order.</param>
        /// <param name="validDispensationMoments">The valid dispensation moments.</param>
        /// <param name="validDispensationMomentsWithoutES">The valid dispensation moments without ES.</param>
        /// <returns>Number of dispensations of the well beyond those of the assay setup.</returns>
        protected int GetValidSetup(IWellData wellData, IRAS_EXTAssaySetupProvider assaySetup, out string validDispensationOrder, out int[] validDispensationMoments, out int[] validDispensationMomentsWithoutES)
        {
            // Stays 0 when the prefixes do not match, so a mismatch and an exact-length match both
            // return 0.
            int numExtraDonations = 0;

            string dispOrder = wellData.GetDispensationOrderWithoutES();
            string origDispOrder = wellData.GetDispensationOrder();
            // Same prefix test as SetWellAssaySetups: only the shorter of the two lengths is
            // compared.
            int validSize = Math.Min(dispOrder.Length, assaySetup.DispensationOrder.Length);
            string part1 = dispOrder.Substring(0, validSize);
            string part2 = assaySetup.DispensationOrder.Substring(0, validSize);

            int[] moments = wellData.GetDispensationMoments();
            int[] momentsWithoutEnz = wellData.GetDispensationMomentsWithoutES();

            if (part2.Equals(part1))
            {
                // Copied into lists so that the surplus can be removed from the end with
                // RemoveRange.
                var dispOrderMoments = new List<int>();
                int i;
                for (i = 0; i < moments.Length; i++)
                {
                    dispOrderMoments.Add(moments[i]);
                }

                var dispOrderMomentsWithoutEnz = new List<int>();
                for (i = 0; i < momentsWithoutEnz.Length; i++)
                {
                    dispOrderMomentsWithoutEnz.Add(momentsWithoutEnz[i]);
                }

                // Difference in length between the well's order without ES and the setup's order.
                // Example: 12 against 10 gives 2, so the last two entries of both moment lists and
                // the last two letters of the full order are removed. When the well is shorter,
                // the value is negative, nothing is trimmed and the negative count is returned.
                numExtraDonations = dispOrder.Length - assaySetup.DispensationOrder.Length;
                if (numExtraDonations > 0)
                {
                    dispOrderMoments.RemoveRange(dispOrderMoments.Count - numExtraDonations, numExtraDonations);
                    dispOrderMomentsWithoutEnz.RemoveRange(dispOrderMomentsWithoutEnz.Count - numExtraDonations, numExtraDonations);
                    // The surplus is cut from the end of the full order, ES letters included, so
                    // the dispensations at the front are the ones kept.
                    validDispensationOrder = origDispOrder.Remove(origDispOrder.Length - numExtraDonations);
                }
                else
                {
                    validDispensationOrder = origDispOrder;
                }
                validDispensationMomentsWithoutES = new int[dispOrderMomentsWithoutEnz.Count];
                validDispensationMoments = new int[dispOrderMoments.Count];
                dispOrderMomentsWithoutEnz.CopyTo(validDispensationMomentsWithoutES);
                dispOrderMoments.CopyTo(validDispensationMoments);
            }
            else
            {
                // Null outputs signal a mismatch; Analyze checks for them and returns null.
                validDispensationOrder = null;
                validDispensationMoments = null;
                validDispensationMomentsWithoutES = null;
            }

            return numExtraDonations;
        }
        #endregion
        /// <summary>
        /// Shown when the report file cannot be created or the document cannot be opened.
        /// </summary>
        protected void DisplayMessageBoxCannotSaveDocument()
        {
            Sellezo.MelvaRio.Gui.Utils.MelvaRioMessageBox.Show("Unable to save Analysis Results Report. The file is locked for editing by 'another user'.", "Generate Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Verifies that MelvaRioUtils.dll and .exe are of the specified version (i.e. assembly version that main GUI uses).
        /// </summary>
        /// <param name="requiredVersion">Required version.</param>
        /// <returns>True if versions are correct, otherwise False.</returns>
        protected bool VerifyAssemblyVersions(Version requiredVersion)
        {
            /*    Get the version of MelvaRioUtils.dll per reflection (no straight reference to library).
             *    --it is not possible to add reference to a dll that has different version number than the one of build directory.
             *    - if this method fails, either something serious is wrong with environment (no MelvaRioUtils.dll), or error checking here is inaccurate.
             */
            bool correctVersions = true;
            // A null required version skips the check and reports success.
            if (requiredVersion != null)
            {
                Hashtable requiredDLLNameAndVersion = new Hashtable();
                // Both assembly names are held to the same required version.
                requiredDLLNameAndVersion.Add("MelvaRioUtils", requiredVersion);
                requiredDLLNameAndVersion.Add("MainGUI", requiredVersion);

                // Checks the versions in the entry assembly's reference list. Names not in that
                // list are not checked, so the result stays true if neither is referenced.
                AssemblyName[] runningAssemblies = System.Reflection.Assembly.GetEntryAssembly().GetReferencedAssemblies();

                foreach (AssemblyName runningAssembly in runningAssemblies)
                {
                    string assemblyName = runningAssembly.Name;
                    Version assemblyVersion = runningAssembly.Version;

                    // The Hashtable indexer returns null for names not in the table, so other
                    // references are passed over without an exception.
                    if (requiredDLLNameAndVersion[assemblyName] != null)
                    {
                        // These should be equal. Major, Minor and Build checked.
                        correctVersions &= CompareVersions((Version)requiredDLLNameAndVersion[assemblyName], assemblyVersion);
                    }
                }
            }

            return correctVersions;
        }

        /// <summary>
        /// Compare two versions with regards to Major, Minor and Build properties. If
        /// MelvaRioUtils.dll is of lower build it could possible not even be able to read
        /// the raw data. This is quite serious, as this plugin should be able to be used on
        /// all raw data acquired with the main application.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns>True if Major, Minor and Build versions agree, otherwise False.</returns>
        protected bool CompareVersions(Version v1, Version v2)
        {
            if ((v1.Major == v2.Major) && (v1.Minor == v2.Minor) && (v1.Build == v2.Build))
                return true;
            else
                return false;
        }
        #endregion Private methods

        #region Inherited methods
        protected iTextSharp.text.Color ApplicationColor { get; set; }
        /// <summary>
        /// Filled by SetWellAssaySetups for every selected well and read by Analyze, the summary,
        /// the detailed results and AddPyrogram. A value is null for a well that matched no setup.
        /// </summary>
        protected Dictionary<int, IRAS_EXTAssaySetupProvider> WellAssaySetups { get; private set; }
        /// <summary>
        /// Setups known to the report, supplied by a subclass. Each well is matched against this
        /// list, and every entry is drawn in the Assay Setups section.
        /// </summary>
        protected List<IRAS_EXTAssaySetupProvider> AssaySetups { get; set; }

        /// <summary>
        /// Decimal places requested for mutation frequencies in the summary and result tables.
        /// </summary>
        private static int nrOfFreqDecimals = 1;

        /// <summary>
        /// Version of the main application that this plugin requires.
        /// </summary>
        protected Version RequiredVersion { get; set; }

        /// <summary>
        /// Size in points that every plot image is fitted into; its 5:1 ratio matches the 1000 by
        /// 200 render size.
        /// </summary>
        protected static int plotLength = 500;
        protected static int plotHeight = 100;
        /// <summary>
        /// Page margins in points for the A4 document.
        /// </summary>
        protected static float topMargin = 95f;
        protected static float leftMargin = 36f;
        protected static float rightMargin = 36f;
        protected static float bottomMargin = 20f;
        /// <summary>
        /// Percentage of the available width used by every table.
        /// </summary>
        protected static int widthPercentage = 95;
        /// <summary>
        /// Number of setups placed on a page in the Assay Setups section before a forced page
        /// break.
        /// </summary>
        private static int nrOfAssaySetupsPerPage = 2;

        /// <summary>
        /// Runs the analysis for one well and returns null when the well has no setup or its
        /// dispensation order does not match. Otherwise GetValidSetup trims the moments and order
        /// to the setup. These go with the untrimmed raw intensities and timestamps into the
        /// analysis method, and the result object it fills in place is returned.
        /// </summary>
        protected virtual IRAS_EXTAnalysisMethodResult Analyze(IRunData run, int well)
        {
            IWellData wellData = run.GetWellData(well);
            IRAS_EXTAssaySetupProvider assaySetup = WellAssaySetups[well];
            if (assaySetup == null)
            {
                return null;
            }

            string validDispositionOrder;
            int[] validDispositionMoments, validDispositionMomentsWithoutEnz;

            // The order in which reagents were added.
            GetValidSetup(wellData, assaySetup, out validDispositionOrder, out validDispositionMoments, out validDispositionMomentsWithoutEnz);

            // Both outputs are null on a mismatch, and a null or empty order also stops the
            // analysis here.
            if (string.IsNullOrEmpty(validDispositionOrder) || validDispositionMoments == null)
            {
                return null;
            }

            RAS_EXTAnalysisMethod analysisProcedure = new RAS_EXTAnalysisMethod(RequiredVersion);
            // Intensities and timestamps are passed untrimmed; only the moments and order are cut
            // to the setup's length.
            RAS_EXTAnalysisMethodInData RAS_EXTInputData = new RAS_EXTAnalysisMethodInData(wellData.GetInstensities(), wellData.GetIntensityTimestamps(), validDispositionMoments, validDispositionOrder, assaySetup);
            RAS_EXTAnalysisMethodParameters parameters = new RAS_EXTAnalysisMethodParameters();
            IRAS_EXTAnalysisMethodResult result = new RAS_EXTAnalysisMethodResult(assaySetup.Name);

            // Exact, case-sensitive name comparison: only that setup gets adjustment factor 0.86
            // in both parameter sets, and every other setup uses the defaults of a new parameters
            // object.
            if (assaySetup.Name.Equals("NRAS Codon 61"))
            {
                parameters.CompensateTheoreticalHistogramParameters.APeakAdjustmentFactor = 0.86;
                parameters.RAS_EXTCalculateFrequencyParameters.APeakAdjustmentFactor = 0.86;
            }
            // Run writes into result rather than returning a new object.
            analysisProcedure.Run(RAS_EXTInputData, parameters, result);
            return result;
        }
        #endregion
    }
}
