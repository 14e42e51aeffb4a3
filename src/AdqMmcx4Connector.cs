/*
 * Draws a slot panel holding a column of MMCX connectors and an HDMI outline, both as a WinForms
 * control and onto a PdfSharp page. Pin data, names, colours and the panel drawing are held by one
 * ConnectorCommon instance made in the constructor; this class only places the pins and the HDMI
 * shape. Pins come in pairs: each even index is an outer pin and the next odd index is its inner
 * pin. Screen pin positions are worked out on the first paint after a resize and then reused. The
 * PDF layout uses fixed sizes and does not depend on the control's size.
 */
using PdfSharp.Drawing;
using System.Drawing;
using System.Windows.Forms;

namespace CYNOTEC.Controls.AdqMmcx4Connector
{
    [ProvideToolboxControl("CYNOTEC", false)]
    public partial class AdqMmcx4Connector : UserControl, IConnector, IPdfConnector
    {
        /// <summary>
        /// InitPins and both layout loops take pins two at a time, so the count is even; 8 gives
        /// four outer/inner pairs.
        /// </summary>
        private readonly int _pinCount = 8;
        /// <summary>
        /// Size of the HDMI outline, used as pixels on screen and as points in the PDF.
        /// </summary>
        private const int _hdmiHeight = 92;
        private const int _hdmiWidth = 32;
        /// <summary>
        /// Stays false until DrawConnector has set the pin locations, and OnResize sets it back to
        /// false.
        /// </summary>
        private bool _locationInitialized;
        private ConnectorCommon _connectorCommon;

        public AdqMmcx4Connector()
        {
            InitializeComponent();
            // ConnectorCommon has to exist before InitPins, because InitPins fills its Pins array.
            _connectorCommon = new ConnectorCommon(_pinCount, "MMCX connector", "Slot panel");
            this.InitPins();
        }

        /// <summary>
        /// The loop body also increments i, so each pass fills one pair: 0 outer and 1 inner, then
        /// 2 and 3, and so on.
        /// </summary>
        private void InitPins()
        {
            for (int i = 0; i < _pinCount; i++)
            {
                _connectorCommon.Pins[i] = new MMCXOuterPin(i);
                i++;
                _connectorCommon.Pins[i] = new MMCXInnerPin(i);
            }
        }

        #region Properties

        public string BoardName
        {
            get => _connectorCommon.BoardName;
            set => _connectorCommon.BoardName = value;
        }

        public string ConnectorName
        {
            get => _connectorCommon.ConnectorName;
            set => _connectorCommon.ConnectorName = value;
        }

        public string Designator
        {
            get => _connectorCommon.Designator;
            set => _connectorCommon.Designator = value;
        }

        public string[] Remarks
        {
            get => _connectorCommon.Remarks;
            set => _connectorCommon.Remarks = value;
        }

        public PinGroupCollection PinGroups { get => _connectorCommon.PinGroups; }

        public IConnectorPin[] Pins { get => _connectorCommon.Pins; }

        #endregion

        #region Methods

        /// <summary>
        /// Forwards to ConnectorCommon without calling Invalidate, so the change is drawn only on
        /// the next repaint.
        /// </summary>
        public void AssignPin(int pinIndex, string displayPinNr, string pinName, string pinDescription,
                              PinGroup group, int indexInGroup)
        {
            _connectorCommon.AssignPin(pinIndex, displayPinNr, pinName, pinDescription, group, indexInGroup);
        }

        public void AssignPin(int pinIndex, string displayPinNr, string pinName, PinGroup group, int indexInGroup)
        {
            _connectorCommon.AssignPin(pinIndex, displayPinNr, pinName, string.Empty, group, indexInGroup);
        }

        /// <summary>
        /// Invalidate makes the new pin states get drawn.
        /// </summary>
        public void SetPinsValue(int pinValue)
        {
            _connectorCommon.SetPinsValue(pinValue);
            Invalidate();
        }

        public void SetPinDescription(int pinIndex, string pinDescription)
        {
            _connectorCommon.SetPinDescription(pinIndex, pinDescription);
        }

        public void SetPinColors(int pinIndex, Color activeColor, Color inactiveColor)
        {
            _connectorCommon.SetPinColors(pinIndex, activeColor, inactiveColor);
            Invalidate();
        }

        public void SetPinFontColors(int pinIndex, Color activeColor, Color inactiveColor)
        {
            _connectorCommon.SetPinFontColors(pinIndex, activeColor, inactiveColor);
        }

        public void SetPort(int port, int value)
        {
            _connectorCommon.SetPort(port, value);
            Invalidate();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // Lays the pins out again and repaints the whole control for the new size.
            _locationInitialized = false;
            Invalidate();
        }

        /// <summary>
        /// Drawing order is panel first, then the pins over it, then the HDMI outline on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Narrower than 10 pixels, nothing is drawn.
            if (Width < 10)
            {
                return;
            }

            Rectangle rect = new Rectangle(0, 0, Width, Height);
            // rect is passed by ref, so DrawConnector lays out the pins in whatever rectangle
            // DrawConnectorPanel leaves in it.
            DrawConnectorPanel(e.Graphics, ref rect);
            DrawConnector(e.Graphics, ref rect);

            // draw hdmi outline
            Rectangle hdmiRect = new Rectangle((Width - _hdmiWidth) / 2 - 2,
                                                Height - 20 - _hdmiHeight,
                                                _hdmiWidth,
                                                _hdmiHeight);
            // With a 76 by 470 control the outline's corner is at ((76-32)/2-2, 470-20-92) = (20,
            // 358), which keeps it 20 pixels above the bottom edge.
            DrawHdmiOutline(e.Graphics, hdmiRect);
        }

        private void DrawHdmiOutline(Graphics graphics, Rectangle rect)
        {
            int cornerRadius = 12;
            int borderWidth = 2;
            HdmiShape hdmiShape = new HdmiShape(graphics, rect, cornerRadius, borderWidth, Color.Silver, Color.LightGray);
            hdmiShape.DrawHdmiShape();
        }

        private void DrawConnectorPanel(Graphics graphics, ref Rectangle rect)
        {
            _connectorCommon.DrawConnectorPanel(graphics, ref rect);
        }

        /// <summary>
        /// Each even pin is placed at top and its height is recorded. The following odd pin is
        /// centred vertically within that height, and then top moves down by that height plus gap.
        /// For example, with outer pins 36 high and inner pins 16 high, the inner pin of the first
        /// pair sits at 30+10=40 and the next pair starts at 30+36+8=74.
        /// </summary>
        private void DrawConnector(Graphics graphics, ref Rectangle rect)
        {
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Pin positions are computed on the first paint after a resize, from that paint's width.
            if (!_locationInitialized)
            {
                // draw mmcx connectors
                int top = 30;
                int left;
                int gap = 8;
                int defaultHeight = 0;
                for (int i = 0; i < _pinCount; i++)
                {
                    // Centres each pin horizontally in the rectangle, shifted 1 pixel to the left.
                    left = (rect.Width - _connectorCommon.Pins[i].BoundsRect.Width) / 2 - 1;
                    if (i % 2 == 0) // top
                    {
                        _connectorCommon.Pins[i].SetLocation(left, top);
                        defaultHeight = _connectorCommon.Pins[i].BoundsRect.Height;
                    }
                    else
                    {
                        // This depends on the even pin of the pair being handled first, because
                        // that step sets defaultHeight.
                        int adjTop = top + (defaultHeight - _connectorCommon.Pins[i].BoundsRect.Height) / 2;
                        _connectorCommon.Pins[i].SetLocation(left, adjTop);
                        top = top + defaultHeight + gap;
                    }
                }
                _locationInitialized = true;
            }

            foreach (IConnectorPin pin in _connectorCommon.Pins)
            {
                pin.DrawPin(graphics);
            }
        }

        /// <summary>
        /// The panel is a fixed 80 by 490 box, centred horizontally in rect and placed 15 points
        /// below its top. The HDMI outline goes at connRect.X+23 and connRect.Y+378, which is
        /// (80-32)/2-1 and 490-92-20. The description is placed relative to the panel, and the
        /// remarks relative to the whole rect.
        /// </summary>
        public void DrawPdfConnector(XGraphics xGraphics, XRect rect)
        {
            XRect connRect = new XRect();
            connRect.Width = 80;
            connRect.Height = 490;
            connRect.X = rect.Left + (rect.Width - connRect.Width) / 2;
            connRect.Y = rect.Top + 15;
            this.DrawPdfMmcxConnectorPanel(xGraphics, connRect);
            this.DrawPdfPins(xGraphics, connRect);

            // draw hdmi outline
            XRect hdmiRect = new XRect((connRect.X + (connRect.Width - _hdmiWidth) / 2) - 1,
                                        connRect.Height + connRect.Y - _hdmiHeight - 20, _hdmiWidth, _hdmiHeight);
            this.DrawPdfHdmiOutline(xGraphics, hdmiRect);

            this.DrawPdfDescription(xGraphics, connRect);
            this.DrawPdfRemarks(xGraphics, rect);
        }

        private void DrawPdfHdmiOutline(XGraphics xGraphics, XRect rect)
        {
            double cornerRadius = 10;
            XHdmiShape hdmiShape = new XHdmiShape(xGraphics, rect, cornerRadius, XPens.Gray, XBrushes.LightGray);
            hdmiShape.DrawHdmiShape();
        }

        /// <summary>
        /// Outer pins are 36-point circles and inner pins are 16-point circles, offset by
        /// (36-16)/2=10 so the two are concentric. Each pair moves down 44 points, so four pairs
        /// run from rect.Y+20 to rect.Y+188. Pin names are drawn rotated 60 degrees.
        /// </summary>
        private void DrawPdfPins(XGraphics xGraphics, XRect rect)
        {
            double top = rect.Y + 20;
            double left;
            int gap = 8;
            int diameter = 36;
            int pinDiameter = 16;
            for (int i = 0; i < _pinCount; i++)
            {
                if (i % 2 == 0) // top pin
                {
                    left = rect.X + (rect.Width - diameter) / 2;
                    XRect pinRect = new XRect(left, top, diameter, diameter);
                    _connectorCommon.Pins[i].DrawPdfPin(xGraphics, pinRect);
                    _connectorCommon.Pins[i].DrawPdfPinName(xGraphics, pinRect, 60);// rotate name 60 degrees
                }
                else
                {
                    left = rect.X + (rect.Width - pinDiameter) / 2;
                    double adjTop = top + (diameter - pinDiameter) / 2;
                    XRect pinRect = new XRect(left, adjTop, pinDiameter, pinDiameter);
                    _connectorCommon.Pins[i].DrawPdfPin(xGraphics, pinRect);
                    _connectorCommon.Pins[i].DrawPdfPinName(xGraphics, pinRect, 60);// rotate name 60 degrees
                    top = top + diameter + gap;
                }
            }
        }

        private void DrawPdfMmcxConnectorPanel(XGraphics xGraphics, XRect connRect)
        {
            // XRect is a struct and connRect is a value parameter, so changes made through ref
            // affect only this copy and not the caller's panel rectangle.
            _connectorCommon.DrawPdfConnectorPanel(xGraphics, ref connRect);
        }

        private void DrawPdfDescription(XGraphics xGraphics, XRect connRect)
        {
            _connectorCommon.DrawPdfDescription(xGraphics, connRect);
        }

        private void DrawPdfRemarks(XGraphics xGraphics, XRect rect)
        {
            _connectorCommon.DrawPdfRemarks(xGraphics, rect);
        }
        #endregion
    }
}
