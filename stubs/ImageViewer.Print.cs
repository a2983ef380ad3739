// Stand-in for the native image viewer control, which cannot be had here: printing the current page
// through System.Drawing.Printing (under Mono, to a CUPS queue).
namespace SCRIBBLELib
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class ImageViewer
    {
        /// <summary>Prints to the default printer, or to the one chosen in the print dialog when bShow is set.</summary>
        public short PrintImage(bool bShow)
        {
            var document = new PrintDocument();
            if (bShow)
                using (var dialog = new PrintDialog { Document = document })
                    if (dialog.ShowDialog() != DialogResult.OK) return -1;
            return Print(document);
        }

        public short PrintImage2Printer(string strPrintName)
        {
            if (!PrinterSettings.InstalledPrinters.Cast<string>().Contains(strPrintName)) return -1;
            var document = new PrintDocument();
            document.PrinterSettings.PrinterName = strPrintName;
            return Print(document);
        }

        /// <summary>The page with its overlays, scaled to fit the margins: 0 when sent, -1 when it can't be.</summary>
        short Print(PrintDocument document)
        {
            var page = Composite();
            if (page == null || !document.PrinterSettings.IsValid) return -1;
            document.PrintPage += (s, e) =>
            {
                var m = e.MarginBounds;
                float k = Math.Min((float)m.Width / page.Width, (float)m.Height / page.Height);
                e.Graphics.DrawImage(page, m.Left, m.Top, page.Width * k, page.Height * k);
            };
            try { document.Print(); return 0; }
            catch (InvalidPrinterException) { return -1; }
        }
    }
}
