// Stand-in viewer control: rotation, deskew, selection, cropping and the page's backup.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;

    public partial class ImageViewer
    {
        int rotatedOnly = -1;
        Bitmap rotatedOnlyOriginal;

        public void Rotate90() { Turn(RotateFlipType.Rotate90FlipNone); }

        public void Rotate180() { Turn(RotateFlipType.Rotate180FlipNone); }

        public void Rotate270() { Turn(RotateFlipType.Rotate270FlipNone); }

        void Turn(RotateFlipType type)
        {
            if (Current == null) return;
            Current = Turned(Current, type);
            SetScroll(scroll.X, scroll.Y);
        }

        /// <summary>libgdiplus aborts turning a 24-bit bitmap: a 32-bit copy is turned.</summary>
        static Bitmap Turned(Bitmap b, RotateFlipType type)
        {
            b = To32(b);
            b.RotateFlip(type);
            return b;
        }

        public void Rotate(short iValue) { RotateAt(iValue, BackColor.R, BackColor.G, BackColor.B); }

        public void RotateAt(double iAngle, short iBgRedColor, short iBgGreenColor, short iBgBlueColor)
        {
            if (Current != null) Current = Rotated(Current, iAngle, Color.FromArgb(iBgRedColor, iBgGreenColor, iBgBlueColor));
        }

        static Bitmap Rotated(Bitmap src, double angle, Color bg)
        {
            double rad = angle * Math.PI / 180, c = Math.Abs(Math.Cos(rad)), s = Math.Abs(Math.Sin(rad));
            int w = (int)Math.Round(src.Width * c + src.Height * s), h = (int)Math.Round(src.Width * s + src.Height * c);
            var b = new Bitmap(w, h);
            using (var g = Graphics.FromImage(b))
            {
                g.Clear(bg);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.TranslateTransform(w / 2f, h / 2f);
                g.RotateTransform((float)angle);
                g.DrawImage(src, -src.Width / 2f, -src.Height / 2f, src.Width, src.Height);
            }
            return b;
        }

        static RotateFlipType Rotation(ROTATE_TYPE type)
        {
            return type == ROTATE_TYPE.ROTATE_90 ? RotateFlipType.Rotate90FlipNone : type == ROTATE_TYPE.ROTATE_180 ? RotateFlipType.Rotate180FlipNone : RotateFlipType.Rotate270FlipNone;
        }

        public void RotateMultiPage(ROTATE_TYPE iRotateType)
        {
            for (int i = 0; i < pages.Count; i++) pages[i] = Turned(pages[i], Rotation(iRotateType));
            Invalidate();
        }

        public void RotateMultiPageOnly(short iPage, ROTATE_TYPE iRotateType)
        {
            if (iPage < 1 || iPage > pages.Count) return;
            ClearRotateMultiPageOnly();
            rotatedOnly = iPage - 1;
            rotatedOnlyOriginal = pages[rotatedOnly];
            pages[rotatedOnly] = Turned(rotatedOnlyOriginal, Rotation(iRotateType));
            Invalidate();
        }

        public void ClearRotateMultiPageOnly()
        {
            if (rotatedOnly >= 0 && rotatedOnly < pages.Count) pages[rotatedOnly] = rotatedOnlyOriginal;
            rotatedOnly = -1;
            Invalidate();
        }

        /// <summary>Turns the page back by the angle at which dark pixels line up best in rows.</summary>
        public double DeSkew()
        {
            if (Current == null) return 0;
            int w = Current.Width, h = Current.Height;
            var px = Argb(Current);
            var dark = new List<Point>();
            for (int i = 0; i < px.Length; i++) if (Luma(px[i]) < 128) dark.Add(new Point(i % w, i / w));
            double best = 0, bestScore = Profile(dark, 0, w + h);
            for (double a = -15; a <= 15; a += 0.25)
            {
                double score = Profile(dark, a, w + h);
                if (score > bestScore) { best = a; bestScore = score; }
            }
            if (best != 0) Current = Rotated(Current, -best, Color.White);
            return best;
        }

        static double Profile(List<Point> points, double angle, int size)
        {
            double t = Math.Tan(angle * Math.PI / 180), sum = 0;
            var rows = new int[3 * size];
            foreach (var p in points) rows[(int)Math.Round(p.Y - p.X * t) + size]++;
            foreach (var n in rows) sum += (double)n * n;
            return sum;
        }

        public void DrawSelectionRect(int iLeft, int iTop, int iWidth, int iHeight) { selection = new Rectangle(iLeft, iTop, iWidth, iHeight); Invalidate(); }

        public void GetSelectionRect(ref int iLeft, ref int iTop, ref int iWidth, ref int iHeight)
        {
            iLeft = selection.Left;
            iTop = selection.Top;
            iWidth = selection.Width;
            iHeight = selection.Height;
        }

        public void ClearSelectionRect() { selection = Rectangle.Empty; Invalidate(); }

        Bitmap Selected()
        {
            if (Current == null) return null;
            var r = Rectangle.Intersect(selection, new Rectangle(Point.Empty, Current.Size));
            return r.Width > 0 && r.Height > 0 ? Current.Clone(r, PixelFormat.Format32bppArgb) : null;
        }

        public bool Crop()
        {
            var b = Selected();
            if (b == null) return false;
            Current = b;
            selection = Rectangle.Empty;
            return true;
        }

        public short Crop2ImageFile(string strFileName, string strFileType) { return Write(Selected(), strFileName, strFileType); }

        public int Crop2HBITMAP() { return AddHandle(Selected()); }

        public bool Crop2Clipboard()
        {
            var b = Selected();
            if (b == null) return false;
            ToClipboard(b);
            return true;
        }

        public bool AutoBorderRemove()
        {
            if (Current == null) return false;
            int w = Current.Width, h = Current.Height, left = w, top = h, right = -1, bottom = -1;
            var px = Argb(Current);
            var c = Color.FromArgb(px[0]);
            for (int i = 0; i < px.Length; i++)
            {
                var p = Color.FromArgb(px[i]);
                if (Math.Abs(p.R - c.R) + Math.Abs(p.G - c.G) + Math.Abs(p.B - c.B) < 48) continue;
                left = Math.Min(left, i % w); right = Math.Max(right, i % w);
                top = Math.Min(top, i / w); bottom = Math.Max(bottom, i / w);
            }
            if (right < 0 || (left == 0 && top == 0 && right == w - 1 && bottom == h - 1)) return false;
            Current = Current.Clone(Rectangle.FromLTRB(left, top, right + 1, bottom + 1), PixelFormat.Format32bppArgb);
            return true;
        }

        public bool BackupCurrentImage()
        {
            if (Current == null) return false;
            backup = To32(Current);
            return true;
        }

        public void ResetDefaultImage(bool bReDraw)
        {
            if (Current == null || backup == null) return;
            pages[current] = To32(backup);
            if (bReDraw) Redraw();
        }
    }
}
