/*
 * A round pin whose diameter is set by the derived class: 16 for the inner MMCX contact and 36 for
 * the outer one. It stores labels, value and colours, and draws itself as a filled, outlined
 * circle, on screen within BoundsRect or in PDF within a rectangle the caller supplies. Any
 * nonzero Value selects the active fill and label colours.
 */
using PdfSharp.Drawing;
using System.Drawing;

namespace CYNOTEC.Controls
{
    /// <summary>
    /// A round contact of the given diameter, lit while its Value is not 0.
    /// </summary>
    public abstract class RoundPin : IConnectorPin
    {
        /// <summary>
        /// A field rather than an auto-property, so SetLocation can change Location in place.
        /// Through a property getter, the Rectangle struct would be a copy and the assignment would
        /// not compile.
        /// </summary>
        private Rectangle _boundsRect;

        protected RoundPin(int pinIndex, int diameter)
        {
            // Pin slot 0 is shown as "1". AssignPin can overwrite this label.
            DisplayPinNr = (pinIndex + 1).ToString();
            _boundsRect = new Rectangle(0, 0, diameter, diameter);
        }

        public string DisplayPinNr { get; set; }
        public string PinName { get; set; }
        public string Description { get; set; }
        public PinGroup Group { get; set; }
        public int IndexInGroup { get; set; }
        public int Value { get; set; }
        public Color ActiveColor { get; set; } = Color.LimeGreen;
        public Color InactiveColor { get; set; } = Color.LightGray;
        public Color FontActiveColor { get; set; } = Color.DarkGreen;
        public Color FontInactiveColor { get; set; } = Color.Black;
        public Rectangle BoundsRect => _boundsRect;

        /// <summary>
        /// A value of 2 or -1 also counts as lit.
        /// </summary>
        private Color FillColor => Value != 0 ? ActiveColor : InactiveColor;

        public void SetLocation(int x, int y)
        {
            _boundsRect.Location = new Point(x, y);
        }

        public void DrawPin(Graphics graphics)
        {
            using (SolidBrush brush = new SolidBrush(FillColor))
            {
                graphics.FillEllipse(brush, _boundsRect);
            }
            // The outline is drawn after the fill. A one-pixel ellipse outline reaches one pixel
            // past the fill on the right and bottom.
            graphics.DrawEllipse(Pens.Black, _boundsRect);
        }

        public void DrawPdfPin(XGraphics xGraphics, XRect rect)
        {
            // Converting through ARGB keeps the colour's alpha.
            xGraphics.DrawEllipse(XPens.Black, new XSolidBrush(XColor.FromArgb(FillColor.ToArgb())), rect);
        }

        public void DrawPdfPinName(XGraphics xGraphics, XRect rect, double angle)
        {
            Color fontColor = Value != 0 ? FontActiveColor : FontInactiveColor;
            // Rotation is about the midpoint of the rect's right edge. The label starts 2 points
            // right of that point and 2 points below it.
            XPoint origin = new XPoint(rect.Right, rect.Top + rect.Height / 2);
            // Saving and restoring the graphics state keeps the rotation from affecting later
            // drawing.
            XGraphicsState state = xGraphics.Save();
            xGraphics.RotateAtTransform(angle, origin);
            xGraphics.DrawString(DisplayPinNr + " " + PinName, new XFont("Arial", 6),
                                 new XSolidBrush(XColor.FromArgb(fontColor.ToArgb())),
                                 origin.X + 2, origin.Y + 2);
            xGraphics.Restore(state);
        }
    }
}
