using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT
{
    /// <summary>
    /// Page events of the report: at the end of every page it writes, in the top margin, the plate
    /// ID and the page number on one line and the versions of the plug-in and the main application
    /// on the next.
    /// </summary>
    public class CustomPageEvents : PdfPageEventHelper
    {
        private readonly string plateId;
        private readonly string plugInVersion;
        private readonly string applicationVersion;
        private readonly BaseFont font = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);

        public CustomPageEvents(string plateId, string plugInVersion, string applicationVersion)
        {
            this.plateId = plateId;
            this.plugInVersion = plugInVersion;
            this.applicationVersion = applicationVersion;
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {
            float top = document.PageSize.Height - 40;
            PdfContentByte content = writer.DirectContent;
            content.BeginText();
            content.SetFontAndSize(font, 9);
            content.ShowTextAligned(Element.ALIGN_LEFT, "Plate ID: " + plateId, document.Left, top, 0);
            content.ShowTextAligned(Element.ALIGN_RIGHT, "Page " + writer.PageNumber, document.Right, top, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "Plug-in version: " + plugInVersion + "    Application version: " + applicationVersion, document.Left, top - 12, 0);
            content.EndText();
        }
    }
}
