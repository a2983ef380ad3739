// Stand-in for the native image viewer control, which can't be had here: a Windows Forms control
// keeping the state the _DImageViewer comments describe. This part: shared state, painting, viewing
// and the helpers the other parts use.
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

        bool Show(List<Bitmap> list, int page)
        {
            if (list == null || page < 1 || page > list.Count) return false;
            if (pages != list) rotatedOnly = -1;
            pages = list;
            current = page - 1;
            pageOnly = -1;
            pdf = null;
            exif.Clear();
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
                if (IsPdf(bytes)) pdf = bytes;
                return (exif = ReadExif(bytes)) != null;
            }
            catch (Exception e) when (e is ArgumentException || e is ExternalException) { return false; }
        }

        static List<Bitmap> ReadPages(byte[] bytes)
        {
            var img = Image.FromStream(new MemoryStream(bytes));
            var dim = new FrameDimension(img.FrameDimensionsList[0]);
            int n = img.GetFrameCount(dim);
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

        static short Write(Image img, string file, string type)
        {
            var format = Format(type);
            if (img == null || format == null || string.IsNullOrEmpty(file)) return -1;
            try { img.Save(file, format); return 0; }
            catch (Exception) { return -1; }
        }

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
            return b == null ? 0 : (int)Math.Round(2540 * (width ? b.Width / Dpi(b.HorizontalResolution) : b.Height / Dpi(b.VerticalResolution)));
        }

        /// <summary>libgdiplus gives a bitmap made in memory no resolution: 96 dpi then.</summary>
        static float Dpi(float resolution) { return resolution > 0 ? resolution : 96; }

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

        public void Redraw() { Invalidate(); Update(); }

        public void SetBackgroundColor(uint bgColor) { BackColor = Ole(bgColor); Invalidate(); }

        public void ZoomIn() { SetScale(scaleX * 1.25, scaleY * 1.25); }

        public void ZoomOut() { SetScale(scaleX / 1.25, scaleY / 1.25); }

        public void Zoom(short iXPercent, short iYPercent) { SetScale(iXPercent / 100.0, iYPercent / 100.0); }

        public void AutoZoom()
        {
            if (Current == null) return;
            double s = Math.Min((double)ClientSize.Width / Current.Width, (double)ClientSize.Height / Current.Height);
            SetScale(s, s);
        }

        void SetScale(double x, double y)
        {
            if (x <= 0 || y <= 0) return;
            scaleX = x;
            scaleY = y;
            SetScroll(scroll.X, scroll.Y);
        }

        public double GetScaleX() { return scaleX; }

        public double GetScaleY() { return scaleY; }

        public short GetHorzScrollBarPos() { return (short)scroll.X; }

        public short GetVertScrollBarPos() { return (short)scroll.Y; }

        public void SetScrollBarPos(short x, short y) { SetScroll(x, y); }

        void SetScroll(int x, int y)
        {
            var max = MaxScroll();
            scroll = new Point(Math.Max(0, Math.Min(x, max.Width)), Math.Max(0, Math.Min(y, max.Height)));
            Invalidate();
        }

        Size MaxScroll()
        {
            if (Current == null) return Size.Empty;
            return new Size((int)(Current.Width * scaleX) - ClientSize.Width, (int)(Current.Height * scaleY) - ClientSize.Height);
        }

        public new void VScroll(short iSBCode) { SetScroll(scroll.X, Step(iSBCode, scroll.Y, ClientSize.Height, MaxScroll().Height)); }

        public new void HScroll(short iSBCode) { SetScroll(Step(iSBCode, scroll.X, ClientSize.Width, MaxScroll().Width), scroll.Y); }

        /// <summary>The Windows SB_ codes: line up/down (0, 1), page up/down (2, 3), top (6), bottom (7).</summary>
        static int Step(short code, int pos, int page, int max)
        {
            switch (code)
            {
                case 0: return pos - 16;
                case 1: return pos + 16;
                case 2: return pos - page;
                case 3: return pos + page;
                case 6: return 0;
                case 7: return max;
                default: return pos;
            }
        }

        public void SetControlFocus() { Focus(); }

        public short GetCurrentPage() { return (short)(current + 1); }

        public short GetTotalPage() { return (short)pages.Count; }
    }
}
