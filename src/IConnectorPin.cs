/*
 * Contract for one pin: labels, port bit position, value, colours, on-screen bounds and drawing.
 * Pins drawn on screen use BoundsRect, while the PDF methods draw into a rectangle the caller
 * supplies.
 */
using PdfSharp.Drawing;
using System.Drawing;

namespace CYNOTEC.Controls
{
    public interface IConnectorPin
    {
        string DisplayPinNr { get; set; }
        string PinName { get; set; }
        string Description { get; set; }
        PinGroup Group { get; set; }
        int IndexInGroup { get; set; }
        int Value { get; set; }
        Color ActiveColor { get; set; }
        Color InactiveColor { get; set; }
        Color FontActiveColor { get; set; }
        Color FontInactiveColor { get; set; }
        Rectangle BoundsRect { get; }

        /// <summary>
        /// Moves BoundsRect. Its size is left unchanged.
        /// </summary>
        void SetLocation(int x, int y);
        void DrawPin(Graphics graphics);
        void DrawPdfPin(XGraphics xGraphics, XRect rect);
        void DrawPdfPinName(XGraphics xGraphics, XRect rect, double angle);
    }
}
