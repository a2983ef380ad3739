// Stand-in viewer control: filters, borders, pixel formats and blank page detection.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Runtime.InteropServices;

    public partial class ImageViewer
    {
        void Filter(Func<int[], int, int, int, int, int> f)
        {
            if (Current == null) return;
            int w = Current.Width, h = Current.Height;
            var px = Argb(Current);
            var result = new int[px.Length];
            for (int y = 0; y < h; y++) for (int x = 0; x < w; x++) result[y * w + x] = f(px, w, h, x, y);
            Current = FromArgb(result, w, h);
        }

        void Map(Func<Color, Color> f) { Filter((px, w, h, x, y) => f(Color.FromArgb(px[y * w + x])).ToArgb()); }

        static Color Rgb(double r, double g, double b) { return Color.FromArgb(Clip(r), Clip(g), Clip(b)); }

        static int Clip(double v) { return (int)Math.Max(0, Math.Min(255, Math.Round(v))); }

        static Color At(int[] px, int w, int h, int x, int y) { return Color.FromArgb(px[Math.Max(0, Math.Min(h - 1, y)) * w + Math.Max(0, Math.Min(w - 1, x))]); }

        static Color Convolve(int[] px, int w, int h, int x, int y, int r, Func<int, int, double> weight)
        {
            double red = 0, green = 0, blue = 0;
            for (int dy = -r; dy <= r; dy++)
                for (int dx = -r; dx <= r; dx++)
                {
                    var c = At(px, w, h, x + dx, y + dy);
                    double k = weight(dx, dy);
                    red += k * c.R; green += k * c.G; blue += k * c.B;
                }
            return Rgb(red, green, blue);
        }

        public void InvertColor() { Map(c => Rgb(255 - c.R, 255 - c.G, 255 - c.B)); }

        public void Brightness(short iRed, short iGreen, short iBlue) { Map(c => Rgb(c.R + iRed, c.G + iGreen, c.B + iBlue)); }

        public void Contrast(short iValue) { double k = 1 + iValue / 100.0; Map(c => Rgb((c.R - 128) * k + 128, (c.G - 128) * k + 128, (c.B - 128) * k + 128)); }

        public void Saturation(short iValue)
        {
            double k = 1 + iValue / 100.0;
            Map(c => { int g = Luma(c.ToArgb()); return Rgb(g + (c.R - g) * k, g + (c.G - g) * k, g + (c.B - g) * k); });
        }

        /// <summary>Each pixel's grey level scales the given colour.</summary>
        public void Hue(short iRed, short iGreen, short iBlue) { Map(c => { double g = Luma(c.ToArgb()) / 255.0; return Rgb(g * iRed, g * iGreen, g * iBlue); }); }

        public void Gamma(double iValue)
        {
            if (iValue <= 0) return;
            Func<int, double> f = v => 255 * Math.Pow(v / 255.0, 1 / iValue);
            Map(c => Rgb(f(c.R), f(c.G), f(c.B)));
        }

        public void Ligthness(short iRed, short iGreen, short iBlue)
        {
            Func<int, short, double> f = (v, k) => k >= 0 ? v + (255 - v) * k / 100.0 : v * (100 + k) / 100.0;
            Map(c => Rgb(f(c.R, iRed), f(c.G, iGreen), f(c.B, iBlue)));
        }

        public void DeSaturation() { Map(c => { int g = Luma(c.ToArgb()); return Rgb(g, g, g); }); }

        public void Sharpen() { Filter((px, w, h, x, y) => Convolve(px, w, h, x, y, 1, (dx, dy) => dx == 0 && dy == 0 ? 5 : dx == 0 || dy == 0 ? -1 : 0).ToArgb()); }

        public void Blur() { Filter((px, w, h, x, y) => Convolve(px, w, h, x, y, 1, (dx, dy) => 1 / 9.0).ToArgb()); }

        public void AntiNoise(short iValue)
        {
            Filter((px, w, h, x, y) =>
            {
                var mean = Convolve(px, w, h, x, y, 1, (dx, dy) => dx == 0 && dy == 0 ? 0 : 1 / 8.0);
                var c = At(px, w, h, x, y);
                return Math.Abs(c.R - mean.R) + Math.Abs(c.G - mean.G) + Math.Abs(c.B - mean.B) > 3 * iValue ? mean.ToArgb() : c.ToArgb();
            });
        }

        public void Diffuse(short iValue)
        {
            var random = new Random(iValue);
            Filter((px, w, h, x, y) => At(px, w, h, x + random.Next(-iValue, iValue + 1), y + random.Next(-iValue, iValue + 1)).ToArgb());
        }

        /// <summary>Grey relief along one of eight directions (0 east, counter-clockwise).</summary>
        public void Emboss(short iValue, short iDirection)
        {
            double a = (iDirection & 7) * Math.PI / 4;
            int ox = (int)Math.Round(Math.Cos(a)), oy = -(int)Math.Round(Math.Sin(a));
            Filter((px, w, h, x, y) =>
            {
                double d = 128 + iValue * (Luma(At(px, w, h, x + ox, y + oy).ToArgb()) - Luma(At(px, w, h, x - ox, y - oy).ToArgb())) / 2.0;
                return Rgb(d, d, d).ToArgb();
            });
        }

        /// <summary>Type 0 takes each block's mean colour, any other type its first pixel.</summary>
        public void Mosaic(short iType, short iValue)
        {
            if (iValue < 1) return;
            Filter((px, w, h, x, y) =>
            {
                int bx = x - x % iValue, by = y - y % iValue;
                if (iType != 0) return At(px, w, h, bx, by).ToArgb();
                int n = Math.Min(iValue, w - bx) * Math.Min(iValue, h - by);
                return Block(px, w, h, bx, by, iValue, n);
            });
        }

        static int Block(int[] px, int w, int h, int bx, int by, int size, int n)
        {
            double r = 0, g = 0, b = 0;
            for (int y = by; y < Math.Min(h, by + size); y++)
                for (int x = bx; x < Math.Min(w, bx + size); x++) { var c = Color.FromArgb(px[y * w + x]); r += c.R; g += c.G; b += c.B; }
            return Rgb(r / n, g / n, b / n).ToArgb();
        }

        public void Monochrome(short iBrightness, uint clrColor1, uint clrColor2) { Map(c => Luma(c.ToArgb()) < iBrightness ? Ole(clrColor1) : Ole(clrColor2)); }

        public void FocalBW(short iRadius1, short iRadius2, short iX, short iY)
        {
            Filter((px, w, h, x, y) =>
            {
                var c = At(px, w, h, x, y);
                double d = Math.Sqrt((x - iX) * (x - iX) + (y - iY) * (y - iY)), k = iRadius2 <= iRadius1 ? (d > iRadius1 ? 1 : 0) : Math.Max(0, Math.Min(1, (d - iRadius1) / (iRadius2 - iRadius1)));
                int g = Luma(c.ToArgb());
                return Rgb(c.R + (g - c.R) * k, c.G + (g - c.G) * k, c.B + (g - c.B) * k).ToArgb();
            });
        }

        public void SharpenEdge(short iValue)
        {
            double k = iValue / 100.0;
            Filter((px, w, h, x, y) =>
            {
                var c = At(px, w, h, x, y);
                var m = Convolve(px, w, h, x, y, 1, (dx, dy) => 1 / 9.0);
                return Rgb(c.R + k * (c.R - m.R), c.G + k * (c.G - m.G), c.B + k * (c.B - m.B)).ToArgb();
            });
        }

        /// <summary>The turn fades to none at the edge of the inscribed circle.</summary>
        public void Twirl(short iDegress)
        {
            Filter((px, w, h, x, y) =>
            {
                double cx = w / 2.0, cy = h / 2.0, dx = x - cx, dy = y - cy, r = Math.Sqrt(dx * dx + dy * dy), max = Math.Min(cx, cy);
                if (r >= max) return px[y * w + x];
                double a = Math.Atan2(dy, dx) - iDegress * Math.PI / 180 * (1 - r / max);
                return At(px, w, h, (int)Math.Round(cx + r * Math.Cos(a)), (int)Math.Round(cy + r * Math.Sin(a))).ToArgb();
            });
        }

        /// <summary>Type 0 adds to each channel apart, any other type the same to all.</summary>
        public void Noise(short iValue, short iType)
        {
            var random = new Random(iValue);
            Map(c =>
            {
                int r = random.Next(-iValue, iValue + 1), g = iType == 0 ? random.Next(-iValue, iValue + 1) : r, b = iType == 0 ? random.Next(-iValue, iValue + 1) : r;
                return Rgb(c.R + r, c.G + g, c.B + b);
            });
        }

        public void Median(short iSize)
        {
            int r = Math.Max(1, iSize / 2);
            Filter((px, w, h, x, y) =>
            {
                var around = Enumerable.Range(0, (2 * r + 1) * (2 * r + 1)).Select(i => At(px, w, h, x + i % (2 * r + 1) - r, y + i / (2 * r + 1) - r)).ToArray();
                Func<Func<Color, int>, int> median = channel => around.Select(channel).OrderBy(v => v).ElementAt(around.Length / 2);
                return Color.FromArgb(median(c => c.R), median(c => c.G), median(c => c.B)).ToArgb();
            });
        }

        public void AddBorder(short iBorderWidth, uint clrBorder)
        {
            using (var brush = new SolidBrush(Ole(clrBorder))) Border(iBorderWidth, brush);
        }

        public void AddGradientBorder(short iBorderWidth, uint clrColor1, uint clrColor2, short iGradientMode)
        {
            if (Current == null) return;
            var r = new Rectangle(0, 0, Current.Width + 2 * iBorderWidth, Current.Height + 2 * iBorderWidth);
            using (var brush = new LinearGradientBrush(r, Ole(clrColor1), Ole(clrColor2), (LinearGradientMode)Math.Max(0, Math.Min(3, (int)iGradientMode)))) Border(iBorderWidth, brush);
        }

        void Border(int width, Brush brush)
        {
            if (Current == null || width < 1) return;
            var b = new Bitmap(Current.Width + 2 * width, Current.Height + 2 * width);
            using (var g = Graphics.FromImage(b))
            {
                g.FillRectangle(brush, 0, 0, b.Width, b.Height);
                g.DrawImage(Current, width, width, Current.Width, Current.Height);
            }
            Current = b;
        }

        public void ConvertTo1bpp() { ToIndexed(PixelFormat.Format1bppIndexed, new[] { Color.Black, Color.White }, c => Luma(c.ToArgb()) < 128 ? 0 : 1); }

        public void ConvertTo4bpp() { ToNearest(PixelFormat.Format4bppIndexed); }

        public void ConvertTo8bpp() { ToNearest(PixelFormat.Format8bppIndexed); }

        public void ConvertTo8bppGrayScale() { ToIndexed(PixelFormat.Format8bppIndexed, Enumerable.Range(0, 256).Select(i => Color.FromArgb(i, i, i)).ToArray(), c => Luma(c.ToArgb())); }

        /// <summary>libgdiplus holds no 16-bit bitmaps: 24-bit pixels cut to 5 bits a channel (6 for green in 565).</summary>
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

        public bool BlankPageIsBlank(double iConfidence) { return Current != null && BlankPageGetConfidence() >= iConfidence; }

        /// <summary>The percentage of pixels not 64 levels darker than the page's mean brightness.</summary>
        public double BlankPageGetConfidence()
        {
            if (Current == null) return 0;
            var luma = Array.ConvertAll(Argb(Current), Luma);
            double mean = luma.Average();
            return 100.0 * luma.Count(l => l >= mean - 64) / luma.Length;
        }
    }
}
