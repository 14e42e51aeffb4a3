/*
 * Builds a four-channel trigger connector and then either writes it to a PDF or shows it in a
 * window. Pin slots 0, 2, 4 and 6 become ungrouped shields, and slots 1, 3, 5 and 7 become TRIG0
 * to TRIG3 at bits 0 to 3 of port 0. The first argument sets port 0 as a binary string. If a
 * second argument is present, it is the PDF path and no window opens.
 */
using CYNOTEC.Controls;
using CYNOTEC.Controls.AdqMmcx4Connector;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;
using System;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        AdqMmcx4Connector connector = new AdqMmcx4Connector();
        PinGroup group = new PinGroup("Trigger inputs", 0);
        for (int i = 0; i < 4; i++)
        {
            connector.AssignPin(2 * i, (2 * i + 1).ToString(), "GND" + i, "Shield of TRIG" + i, null, 0);
            connector.AssignPin(2 * i + 1, (2 * i + 2).ToString(), "TRIG" + i, "Trigger input " + i, group, i);
        }
        connector.Designator = "J1";
        connector.Remarks = new[] { "Inputs are 3.3 V LVCMOS.", "Bit i of port 0 lights TRIG i." };
        // A binary string such as "0101" gives 5, which lights TRIG0 and TRIG2. A string with a
        // digit other than 0 or 1 makes Convert throw FormatException.
        connector.SetPort(0, args.Length > 0 ? Convert.ToInt32(args[0], 2) : 0);

        if (args.Length > 1)
        {
            // Set before any XFont is created, because PDFsharp resolves fonts through this global
            // resolver.
            GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            PdfDocument document = new PdfDocument();
            PdfPage page = document.AddPage();
            page.Size = PdfSharp.PageSize.A4;
            using (XGraphics xGraphics = XGraphics.FromPdfPage(page))
            {
                // Leaves a 40-point margin on each side, so an A4 page gives about 515 by 762
                // points.
                connector.DrawPdfConnector(xGraphics, new XRect(40, 40, page.Width.Point - 80, page.Height.Point - 80));
            }
            document.Save(args[1]);
            return;
        }

        // Sizing the client area to the control makes the window fit the connector exactly.
        Form form = new Form { Text = "AdqMmcx4Connector", ClientSize = connector.Size };
        form.Controls.Add(connector);
        Application.Run(form);
    }
}
