using System.Drawing;
using System.Drawing.Printing;

namespace Nordavo.Wizard2Gui.Views
{
    /// <summary>
    /// Prints Text in Font, word-wrapped within the page margins, over as many pages as it needs.
    /// Every print starts again from the beginning of the text.
    /// </summary>
    public class MultipadPrintDocument : PrintDocument
    {
        private int _printedLength;

        public string Text { get; set; }

        public Font Font { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            _printedLength = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            var text = Text ?? string.Empty;
            var remaining = text.Substring(_printedLength);

            // Mono's printer graphics draw Display units as points (text 100/72 larger than measured), so
            // the page is measured and drawn in points, the margins (1/100 inch) converted; .NET prints alike.
            e.Graphics.PageUnit = GraphicsUnit.Point;
            var bounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);

            // LineLimit keeps a line that would be cut at the bottom margin for the next page.
            int charactersOnPage;
            int linesOnPage;
            using (var format = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormatFlags.LineLimit })
            {
                e.Graphics.MeasureString(remaining, Font, bounds.Size, format,
                                         out charactersOnPage, out linesOnPage);
                e.Graphics.DrawString(remaining.Substring(0, charactersOnPage), Font, Brushes.Black,
                                      bounds, format);
            }
            _printedLength += charactersOnPage;

            // A page that takes no character (a line taller than the page) would repeat forever,
            // so printing stops there.
            e.HasMorePages = charactersOnPage > 0 && _printedLength < text.Length;
        }
    }
}
