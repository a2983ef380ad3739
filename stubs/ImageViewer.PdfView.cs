// Stand-in for the native image viewer control, which cannot be had here: loading PDF files, whose
// pages Debian's pdftoppm renders at 72 dpi, so that a pixel is a point.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;

    public partial class ImageViewer
    {
        /// <summary>The PDF file that the pages shown were rendered from; null for any other image.</summary>
        byte[] pdf;

        static bool IsPdf(byte[] b) { return b.Length > 5 && Encoding.ASCII.GetString(b, 0, 5) == "%PDF-"; }

        static List<Bitmap> ReadPdf(byte[] bytes)
        {
            if (!IsPdf(bytes)) return null;
            var dir = TempDir();
            File.WriteAllBytes(Path.Combine(dir, "in.pdf"), bytes);
            if (Run("pdftoppm", "-r", "72", "-png", Path.Combine(dir, "in.pdf"), Path.Combine(dir, "p")) == null) throw new ArgumentException("pdftoppm can't read the PDF");
            var list = Directory.GetFiles(dir, "p-*.png").OrderBy(f => f, StringComparer.Ordinal).Select(f => new Bitmap(new MemoryStream(File.ReadAllBytes(f)))).ToList();
            Directory.Delete(dir, true);
            return list;
        }
    }
}
