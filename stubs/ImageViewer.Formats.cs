// Stand-in for the native image viewer control, which cannot be had here: converting the current page
// to another pixel format.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Runtime.InteropServices;

    public partial class ImageViewer
    {
        public void ConvertTo1bpp() { ToIndexed(PixelFormat.Format1bppIndexed, new[] { Color.Black, Color.White }, c => Luma(c.ToArgb()) < 128 ? 0 : 1); }

        public void ConvertTo4bpp() { ToNearest(PixelFormat.Format4bppIndexed); }

        public void ConvertTo8bpp() { ToNearest(PixelFormat.Format8bppIndexed); }

        public void ConvertTo8bppGrayScale() { ToIndexed(PixelFormat.Format8bppIndexed, Enumerable.Range(0, 256).Select(i => Color.FromArgb(i, i, i)).ToArray(), c => Luma(c.ToArgb())); }

        /// <summary>
        /// libgdiplus holds no 16-bit bitmaps, so the two 16-bit forms keep 24-bit pixels cut to
        /// 5 bits a channel (6 for green in 565).
        /// </summary>
        public void ConvertTo16bppRGB555() { Map(c => Color.FromArgb(c.R & 0xF8, c.G & 0xF8, c.B & 0xF8)); To(PixelFormat.Format24bppRgb); }

        public void ConvertTo16bppRGB565() { Map(c => Color.FromArgb(c.R & 0xF8, c.G & 0xFC, c.B & 0xF8)); To(PixelFormat.Format24bppRgb); }

        public void ConvertTo24bpp() { To(PixelFormat.Format24bppRgb); }

        public void ConvertTo32bpp() { To(PixelFormat.Format32bppRgb); }

        public void ConvertTo32bppARGB() { To(PixelFormat.Format32bppArgb); }

        void To(PixelFormat format)
        {
            if (Current == null) return;
            var b = new Bitmap(Current.Width, Current.Height, format);
            using (var g = Graphics.FromImage(b)) g.DrawImage(Current, 0, 0, b.Width, b.Height);
            Current = b;
        }

        /// <summary>Each pixel becomes the nearest colour of the format's standard palette.</summary>
        void ToNearest(PixelFormat format)
        {
            var palette = new Bitmap(1, 1, format).Palette.Entries;
            var found = new Dictionary<int, int>();
            ToIndexed(format, palette, c =>
            {
                int i;
                if (!found.TryGetValue(c.ToArgb(), out i))
                    found[c.ToArgb()] = i = Enumerable.Range(0, palette.Length).OrderBy(j => Math.Pow(palette[j].R - c.R, 2) + Math.Pow(palette[j].G - c.G, 2) + Math.Pow(palette[j].B - c.B, 2)).First();
                return i;
            });
        }

        void ToIndexed(PixelFormat format, Color[] palette, Func<Color, int> index)
        {
            if (Current == null) return;
            int w = Current.Width, h = Current.Height, bits = Image.GetPixelFormatSize(format);
            var px = Argb(Current);
            var b = new Bitmap(w, h, format);
            var p = b.Palette;
            Array.Copy(palette, p.Entries, palette.Length);
            b.Palette = p;
            var d = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, format);
            var row = new byte[d.Stride];
            for (int y = 0; y < h; y++)
            {
                Array.Clear(row, 0, row.Length);
                for (int x = 0; x < w; x++) row[x * bits / 8] |= (byte)(index(Color.FromArgb(px[y * w + x])) << (8 - bits - x * bits % 8));
                Marshal.Copy(row, 0, d.Scan0 + y * d.Stride, row.Length);
            }
            b.UnlockBits(d);
            Current = b;
        }
    }
}
