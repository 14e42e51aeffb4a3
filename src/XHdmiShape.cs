/*
 * Draws the same outline as HdmiShape on a PDFsharp surface, in points with double coordinates.
 * The path is built in the same order, so the corner cuts come from the joins between segments.
 * The caller supplies the pen and brush, and one DrawPath call fills the shape and strokes its
 * border.
 */
using PdfSharp.Drawing;

namespace CYNOTEC.Controls
{
    /// <summary>
    /// The PDF twin of HdmiShape: the same outline, drawn with PDFsharp.
    /// </summary>
    public class XHdmiShape
    {
        private readonly XGraphics _xGraphics;
        private readonly XRect _rect;
        private readonly double _cornerRadius;
        private readonly XPen _pen;
        private readonly XBrush _brush;

        public XHdmiShape(XGraphics xGraphics, XRect rect, double cornerRadius, XPen pen, XBrush brush)
        {
            _xGraphics = xGraphics;
            _rect = rect;
            _cornerRadius = cornerRadius;
            _pen = pen;
            _brush = brush;
        }

        public void DrawHdmiShape()
        {
            double r = _cornerRadius;
            double d = 2 * r;
            XGraphicsPath path = new XGraphicsPath();
            // With r = 5, the upper cut runs from (Right - 5, Top) to (Right, Top + 5).
            path.AddArc(_rect.Left, _rect.Top, d, d, 180, 90);
            path.AddLine(_rect.Left + r, _rect.Top, _rect.Right - r, _rect.Top);
            path.AddLine(_rect.Right, _rect.Top + r, _rect.Right, _rect.Bottom - r);
            path.AddLine(_rect.Right - r, _rect.Bottom, _rect.Left + r, _rect.Bottom);
            path.AddArc(_rect.Left, _rect.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            // Passing both pen and brush fills and strokes in one call. Passing null for either
            // draws only the other.
            _xGraphics.DrawPath(_pen, _brush, path);
        }
    }
}
