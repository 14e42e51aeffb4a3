/*
 * Holds a connector's pin array, names, remarks and pin groups. Draws the parts every connector
 * shares: the WinForms panel and, for PDF, the panel, a pin list and remarks. The owning control
 * must put a pin object into every slot of Pins before calling AssignPin, the Set methods or
 * DrawPdfDescription, because each of these uses the entries directly. SetPort and SetPinsValue
 * only change pin values, and the pins pick their colours from those values when they are drawn.
 */
using PdfSharp.Drawing;
using System.Drawing;

namespace CYNOTEC.Controls
{
    /// <summary>
    /// The state and drawing that a connector control hands to it.
    /// </summary>
    public class ConnectorCommon
    {
        /// <summary>
        /// Baseline spacing, in points, between the PDF text lines.
        /// </summary>
        private const double _lineHeight = 12;

        public ConnectorCommon(int pinCount, string connectorName, string boardName)
        {
            // Every slot starts as null until the owner fills it.
            Pins = new IConnectorPin[pinCount];
            ConnectorName = connectorName;
            BoardName = boardName;
        }

        public IConnectorPin[] Pins { get; }
        public string ConnectorName { get; set; }
        public string BoardName { get; set; }
        public string Designator { get; set; }
        public string[] Remarks { get; set; }
        public PinGroupCollection PinGroups { get; } = new PinGroupCollection();

        public void AssignPin(int pinIndex, string displayPinNr, string pinName, string pinDescription,
                              PinGroup group, int indexInGroup)
        {
            IConnectorPin pin = Pins[pinIndex];
            pin.DisplayPinNr = displayPinNr;
            pin.PinName = pinName;
            pin.Description = pinDescription;
            pin.Group = group;
            pin.IndexInGroup = indexInGroup;
            // Each group is added once. PinGroup keeps reference equality, so two separate
            // PinGroup objects with the same name and port are both listed. Groups keep the order
            // of their first assignment.
            if (group != null && !PinGroups.Contains(group))
            {
                PinGroups.Add(group);
            }
        }

        /// <summary>
        /// Sets every pin, including ungrouped ones.
        /// </summary>
        public void SetPinsValue(int pinValue)
        {
            foreach (IConnectorPin pin in Pins)
            {
                pin.Value = pinValue;
            }
        }

        public void SetPinDescription(int pinIndex, string pinDescription)
        {
            Pins[pinIndex].Description = pinDescription;
        }

        public void SetPinColors(int pinIndex, Color activeColor, Color inactiveColor)
        {
            Pins[pinIndex].ActiveColor = activeColor;
            Pins[pinIndex].InactiveColor = inactiveColor;
        }

        public void SetPinFontColors(int pinIndex, Color activeColor, Color inactiveColor)
        {
            Pins[pinIndex].FontActiveColor = activeColor;
            Pins[pinIndex].FontInactiveColor = inactiveColor;
        }

        public void SetPort(int port, int value)
        {
            foreach (IConnectorPin pin in Pins)
            {
                if (pin.Group != null && pin.Group.Port == port)
                {
                    // The pin takes bit IndexInGroup of value. For value 6 (binary 110), bit 0
                    // gives 0 and bits 1 and 2 give 1. Pins of other ports and ungrouped pins keep
                    // their values. C# masks an int shift to its low five bits, so an index of 32
                    // reads bit 0.
                    pin.Value = (value >> pin.IndexInGroup) & 1;
                }
            }
        }

        /// <summary>
        /// Draws the panel in rect and leaves rect one pixel in from each of its edges.
        /// </summary>
        public void DrawConnectorPanel(Graphics graphics, ref Rectangle rect)
        {
            graphics.FillRectangle(Brushes.WhiteSmoke, rect);
            // Width and height are reduced by one because a one-pixel outline covers one pixel
            // more than its size, which keeps the border inside rect.
            graphics.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            rect.Inflate(-1, -1);
        }

        public void DrawPdfConnectorPanel(XGraphics xGraphics, ref XRect rect)
        {
            xGraphics.DrawRoundedRectangle(XPens.Gray, XBrushes.WhiteSmoke, rect, new XSize(10, 10));
        }

        public void DrawPdfDescription(XGraphics xGraphics, XRect connRect)
        {
            XFont font = new XFont("Arial", 8);
            // The text column starts 20 points right of the connector. The heading baseline is one
            // line below its top.
            double x = connRect.Right + 20;
            double y = connRect.Top + _lineHeight;
            xGraphics.DrawString(Designator + " " + ConnectorName + " " + BoardName, font, XBrushes.Black, x, y);
            foreach (IConnectorPin pin in Pins)
            {
                // Pins with a null or empty name are skipped and take no line, so the list has no
                // gaps.
                if (!string.IsNullOrEmpty(pin.PinName))
                {
                    y += _lineHeight;
                    xGraphics.DrawString(pin.DisplayPinNr + "  " + pin.PinName + "  " + pin.Description,
                                         font, XBrushes.Black, x, y);
                }
            }
        }

        public void DrawPdfRemarks(XGraphics xGraphics, XRect rect)
        {
            if (Remarks == null)
            {
                return;
            }
            XFont font = new XFont("Arial", 8);
            // Starts far enough up that the last remark's baseline lands on rect.Bottom. With two
            // remarks and Bottom at 800, y starts at 776, so the lines are drawn at 788 and 800.
            double y = rect.Bottom - _lineHeight * Remarks.Length;
            foreach (string remark in Remarks)
            {
                y += _lineHeight;
                xGraphics.DrawString(remark, font, XBrushes.Black, rect.Left, y);
            }
        }
    }
}
