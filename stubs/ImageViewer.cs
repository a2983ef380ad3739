// Stand-in for the native image viewer control, which cannot be had here: a Windows Forms control
// that keeps the state the _DImageViewer comments describe and does each member's work itself with
// System.Drawing, or hands it on to a served package or program. This file holds the shared state,
// the painting and the helpers that the other parts of the class use.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class ImageViewer : UserControl, _DImageViewer
    {
        // Bitmap handles are process-wide, as GDI handles are, so one viewer can draw another's.
        static readonly Dictionary<int, Bitmap> handles = new Dictionary<int, Bitmap>();
        static int lastHandle;
        List<Bitmap> pages = new List<Bitmap>();
        int current = -1, pageOnly = -1;
        Bitmap backup;
        double scaleX = 1, scaleY = 1;
        Point scroll;
        Rectangle selection;

        public ImageViewer()
        {
            DoubleBuffered = true;
        }

        Bitmap Current
        {
            get { return current < 0 ? null : pages[current]; }
            set { pages[current] = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackColor);
            var shown = pageOnly >= 0 ? pages[pageOnly] : Current;
            if (shown == null) return;
            g.TranslateTransform(-scroll.X, -scroll.Y);
            g.ScaleTransform((float)scaleX, (float)scaleY);
            g.DrawImage(shown, 0, 0, shown.Width, shown.Height);
            PaintOverlays(g);
            if (selection.Width > 0 && selection.Height > 0)
                using (var pen = new Pen(Color.Blue) { DashStyle = DashStyle.Dash }) g.DrawRectangle(pen, selection);
        }

        partial void PaintOverlays(Graphics g);

        /// <summary>The current page as it is saved: with the overlays burnt in when there are any.</summary>
        Bitmap Composite()
        {
            if (Current == null || OverlayCount() == 0) return Current;
            var b = To32(Current);
            using (var g = Graphics.FromImage(b)) PaintOverlays(g);
            return b;
        }

        int OverlayCount()
        {
            int n = 0;
            CountOverlays(ref n);
            return n;
        }

        partial void CountOverlays(ref int n);

        /// <summary>Makes the pages shown, the given one (from 1) current; false when there is no such page.</summary>
        bool Show(List<Bitmap> list, int page)
        {
            if (list == null || page < 1 || page > list.Count) return false;
            pages = list;
            current = page - 1;
            pageOnly = -1;
            pdf = null;
            backup = To32(Current);
            selection = Rectangle.Empty;
            scroll = Point.Empty;
            Invalidate();
            return true;
        }

        bool LoadBytes(byte[] bytes, int page)
        {
            try
            {
                if (!Show(ReadPsd(bytes) ?? ReadPdf(bytes) ?? ReadPages(bytes), page)) return false;
                pdf = IsPdf(bytes) ? bytes : null;
                return (exif = ReadExif(bytes)) != null;
            }
            catch (Exception e) when (e is ArgumentException || e is ExternalException) { return false; }
        }

        /// <summary>Every frame of an image file; a single frame keeps its own pixel format and properties.</summary>
        static List<Bitmap> ReadPages(byte[] bytes)
        {
            var img = (Bitmap)Image.FromStream(new MemoryStream(bytes));
            var dim = new FrameDimension(img.FrameDimensionsList[0]);
            int n = img.GetFrameCount(dim);
            if (n == 1) return new List<Bitmap> { img };
            var list = new List<Bitmap>();
            for (int i = 0; i < n; i++)
            {
                img.SelectActiveFrame(dim, i);
                list.Add(new Bitmap(img));
            }
            img.Dispose();
            return list;
        }

        static byte[] ReadFile(string file)
        {
            try { return File.ReadAllBytes(file); }
            catch (Exception e) when (e is IOException || e is ArgumentException || e is UnauthorizedAccessException || e is NotSupportedException) { return null; }
        }

        static ImageFormat Format(string type)
        {
            switch ((type ?? "").TrimStart('.').ToUpperInvariant())
            {
                case "BMP": return ImageFormat.Bmp;
                case "JPG": case "JPEG": return ImageFormat.Jpeg;
                case "PNG": return ImageFormat.Png;
                case "GIF": return ImageFormat.Gif;
                case "TIF": case "TIFF": return ImageFormat.Tiff;
                default: return null;
            }
        }

        /// <summary>Writes an image as the type string names: 0 when written, -1 when it can't be.</summary>
        static short Write(Image img, string file, string type)
        {
            var format = Format(type);
            if (img == null || format == null || string.IsNullOrEmpty(file)) return -1;
            try { img.Save(file, format); return 0; }
            catch (Exception e) when (e is ExternalException || e is IOException || e is ArgumentException || e is UnauthorizedAccessException) { return -1; }
        }

        /// <summary>Runs a Debian program to its end: its standard output, or null when it fails.</summary>
        static string Run(string program, params string[] args)
        {
            var info = new ProcessStartInfo(program, string.Join(" ", args.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            try
            {
                using (var p = Process.Start(info))
                {
                    p.StandardError.ReadToEndAsync();
                    var output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return p.ExitCode == 0 ? output : null;
                }
            }
            catch (Win32Exception) { return null; }
        }

        static string TempDir()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid())).FullName;
        }

        /// <summary>One image that ImageMagick reads, such as "file.psd[1]", as an 8-bit bitmap; null when it can't.</summary>
        static Bitmap Magick(string input)
        {
            var png = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            if (Run("convert", input, "-depth", "8", "png:" + png) == null) return null;
            var b = new Bitmap(new MemoryStream(File.ReadAllBytes(png)));
            File.Delete(png);
            return b;
        }

        static int AddHandle(Bitmap b)
        {
            if (b == null) return 0;
            lock (handles) { handles[++lastHandle] = b; return lastHandle; }
        }

        static Bitmap FromHandle(int h)
        {
            lock (handles) { Bitmap b; return handles.TryGetValue(h, out b) ? b : null; }
        }

        internal static int Himetric(int handle, bool width)
        {
            var b = FromHandle(handle);
            return b == null ? 0 : (int)Math.Round(2540 * (width ? b.Width / b.HorizontalResolution : b.Height / b.VerticalResolution));
        }

        static Bitmap To32(Image img)
        {
            if (img == null) return null;
            var b = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(b)) g.DrawImage(img, 0, 0, img.Width, img.Height);
            return b;
        }

        static int[] Argb(Bitmap b)
        {
            var d = b.LockBits(new Rectangle(Point.Empty, b.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var px = new int[b.Width * b.Height];
            for (int y = 0; y < b.Height; y++) Marshal.Copy(d.Scan0 + y * d.Stride, px, y * b.Width, b.Width);
            b.UnlockBits(d);
            return px;
        }

        static Bitmap FromArgb(int[] px, int w, int h)
        {
            var b = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            var d = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < h; y++) Marshal.Copy(px, y * w, d.Scan0 + y * d.Stride, w);
            b.UnlockBits(d);
            return b;
        }

        static int Luma(int argb)
        {
            return (((argb >> 16) & 255) * 299 + ((argb >> 8) & 255) * 587 + (argb & 255) * 114) / 1000;
        }

        static Color Ole(uint color)
        {
            return ColorTranslator.FromOle((int)color);
        }
    }
}
