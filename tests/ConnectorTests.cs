/*
 * xUnit tests for a connector with eight pins. NewConnector assigns ungrouped outer pins and inner
 * pins on ports 0 and 1. The tests check how SetPort maps bits to pins and records groups, the
 * pixel colours after painting, the count of PDF text operators, the pin centres after a resize,
 * and that setters invalidate the shown control. A static constructor installs the font resolver
 * once, before any test draws PDF text.
 */
using CYNOTEC.Controls;
using CYNOTEC.Controls.AdqMmcx4Connector;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace ConnectorTests
{
    public class ConnectorTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own two groups.
        /// </summary>
        private readonly PinGroup _port0 = new PinGroup("Port 0", 0);
        private readonly PinGroup _port1 = new PinGroup("Port 1", 1);

        static ConnectorTests()
        {
            GlobalFontSettings.FontResolver = new FailsafeFontResolver();
        }

        // Outer pins have no group; inner pins 1, 3 are bits 0, 1 of port 0 and 5, 7 those of port 1.
        private AdqMmcx4Connector NewConnector()
        {
            AdqMmcx4Connector connector = new AdqMmcx4Connector();
            for (int i = 0; i < 8; i += 2)
            {
                connector.AssignPin(i, (i + 1).ToString(), "GND" + i, null, 0);
                // Here i / 2 % 2 gives 0, 1, 0 and 1 for i = 0, 2, 4 and 6. Outer pins use the
                // overload without a description.
                connector.AssignPin(i + 1, (i + 2).ToString(), "SIG" + i, "Signal", i < 4 ? _port0 : _port1, i / 2 % 2);
            }
            return connector;
        }

        private static Bitmap Paint(Control control)
        {
            // The bitmap matches the control's current size, so it covers the whole painted area.
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        [Fact]
        public void SetPortSetsOnlyThatPortsPinsByTheirBits()
        {
            AdqMmcx4Connector connector = NewConnector();
            connector.SetPinsValue(1);
            // 6 is binary 110, so pin 1 (bit 0) becomes 0 and pin 3 (bit 1) stays 1. Port 1 and
            // the outer pins keep their 1.
            connector.SetPort(0, 6);
            Assert.Equal(new[] { 1, 0, 1, 1, 1, 1, 1, 1 }, connector.Pins.Select(p => p.Value));
            // 1 sets pin 5 (bit 0) and clears pin 7 (bit 1).
            connector.SetPort(1, 1);
            Assert.Equal(new[] { 1, 0, 1, 1, 1, 1, 1, 0 }, connector.Pins.Select(p => p.Value));
            // Each group is listed once, in the order it was first assigned.
            Assert.Equal(new[] { _port0, _port1 }, connector.PinGroups);
            connector.SetPinsValue(0);
            Assert.All(connector.Pins, p => Assert.Equal(0, p.Value));
        }

        [Fact]
        public void PaintShowsLitPinsInActiveColour()
        {
            AdqMmcx4Connector connector = NewConnector();
            // 2 lights only pin 3 on port 0, and 1 lights only pin 5 on port 1.
            connector.SetPort(0, 2);
            connector.SetPort(1, 1);
            Bitmap bitmap = Paint(connector);
            foreach (int i in new[] { 1, 3, 5, 7 })
            {
                IConnectorPin pin = connector.Pins[i];
                Color expected = i == 3 || i == 5 ? pin.ActiveColor : pin.InactiveColor;
                // Offsetting by 8 in each direction reaches the centre of a 16-pixel pin, inside
                // the fill and clear of its outline.
                Point centre = pin.BoundsRect.Location + new Size(8, 8);
                Assert.Equal(expected.ToArgb(), bitmap.GetPixel(centre.X, centre.Y).ToArgb());
            }
        }

        private static int CountTextOperators(AdqMmcx4Connector connector)
        {
            PdfDocument document = new PdfDocument();
            // Uncompressed content can be read as ASCII text, which lets the regex find the Tj
            // operators.
            document.Options.CompressContentStreams = false;
            PdfPage page = document.AddPage();
            using (XGraphics xGraphics = XGraphics.FromPdfPage(page))
            {
                connector.DrawPdfConnector(xGraphics, new XRect(0, 0, page.Width.Point, page.Height.Point));
            }
            string content = Encoding.ASCII.GetString(page.Contents.CreateSingleContent().Stream.Value);
            // Counts whole-word Tj operators, each of which shows one string of text.
            return Regex.Matches(content, @"\bTj\b").Count;
        }

        [Fact]
        public void PdfWritesPinNamesDescriptionAndRemarks()
        {
            AdqMmcx4Connector connector = NewConnector();
            // DrawPdfDescription writes one heading and eight pin lines, because all eight pins
            // have names. With eight more for the pin labels, the expected total is 17.
            Assert.Equal(8 + 1 + 8, CountTextOperators(connector));
            connector.Remarks = new[] { "First remark", "Second remark" };
            // Each remark adds one line, so two remarks give 19.
            Assert.Equal(8 + 1 + 8 + 2, CountTextOperators(connector));
        }

        [Fact]
        public void PaintAfterResizeCentresPinsOnNewWidth()
        {
            AdqMmcx4Connector connector = NewConnector();
            // Painting once before the resize checks that a later paint lays the pins out again
            // for the new width.
            Paint(connector);
            connector.Width = 200;
            Paint(connector);
            // Expects every pin centre at 200 / 2 - 2 = 98. A 16-pixel pin would then sit at X 90
            // and a 36-pixel pin at X 80.
            Assert.All(connector.Pins, p => Assert.Equal(200 / 2 - 2, p.BoundsRect.X + p.BoundsRect.Width / 2));
        }

        [Fact]
        public void PinSettersInvalidateShownControl()
        {
            AdqMmcx4Connector connector = NewConnector();
            using (Form form = new Form())
            {
                form.Controls.Add(connector);
                // Invalidated is raised only once the control has a handle. The counter is
                // attached after Show so that invalidations caused by showing the form are not
                // counted.
                form.Show();
                int invalidated = 0;
                connector.Invalidated += (sender, e) => invalidated++;
                // Each setter call is expected to invalidate exactly once.
                connector.SetPinsValue(1);
                Assert.Equal(1, invalidated);
                connector.SetPinColors(0, Color.Red, Color.Blue);
                Assert.Equal(2, invalidated);
            }
        }
    }
}
