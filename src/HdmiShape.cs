/*
 * Draws an HDMI-style outline with GDI+. The constructor captures the target surface, bounds and
 * style. DrawHdmiShape builds a closed path and fills it, then strokes it. The two 45-degree
 * corner cuts are not added directly. GraphicsPath joins each segment to the start of the next
 * with a straight line, so the gap from (Right - r, Top) to (Right, Top + r) becomes the upper
 * cut, and the gap at the bottom becomes the lower one.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CYNOTEC.Controls
{
    /// <summary>
    /// The outline of an upright HDMI socket: left corners rounded, right corners cut at 45 degrees.
    /// </summary>
    public class HdmiShape
    {
        private readonly Graphics _graphics;
        private readonly Rectangle _rect;
        private readonly int _cornerRadius;
        private readonly int _borderWidth;
        private readonly Color _borderColor;
        private readonly Color _fillColor;

        public HdmiShape(Graphics graphics, Rectangle rect, int cornerRadius, int borderWidth,
                         Color borderColor, Color fillColor)
        {
            _graphics = graphics;
            _rect = rect;
            _cornerRadius = cornerRadius;
            _borderWidth = borderWidth;
            _borderColor = borderColor;
            _fillColor = fillColor;
        }

        public void DrawHdmiShape()
        {
            int r = _cornerRadius;
            int d = 2 * r;
            using (GraphicsPath path = new GraphicsPath())
            using (SolidBrush brush = new SolidBrush(_fillColor))
            using (Pen pen = new Pen(_borderColor, _borderWidth))
            {
                // With a rect of 0,0,40,60 and r = 5, this arc runs from (0,5) to (5,0), and the
                // upper cut runs from (35,0) to (40,5). Width and height should be at least 2r, or
                // the segments overlap.
                path.AddArc(_rect.Left, _rect.Top, d, d, 180, 90);
                path.AddLine(_rect.Left + r, _rect.Top, _rect.Right - r, _rect.Top);
                path.AddLine(_rect.Right, _rect.Top + r, _rect.Right, _rect.Bottom - r);
                path.AddLine(_rect.Right - r, _rect.Bottom, _rect.Left + r, _rect.Bottom);
                path.AddArc(_rect.Left, _rect.Bottom - d, d, d, 90, 90);
                // Closing the path draws the straight left edge from the lower arc's end back to
                // the upper arc's start.
                path.CloseFigure();
                _graphics.FillPath(brush, path);
                // The border is stroked after the fill, so half the pen width lies over the fill's
                // edge.
                _graphics.DrawPath(pen, path);
            }
        }
    }
}
