/*
 * Contract for drawing a whole connector into a given rectangle of a PDF page.
 */
using PdfSharp.Drawing;

namespace CYNOTEC.Controls
{
    public interface IPdfConnector
    {
        void DrawPdfConnector(XGraphics xGraphics, XRect rect);
    }
}
