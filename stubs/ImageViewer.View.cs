// Stand-in for the native image viewer control, which cannot be had here: viewing and navigation
// (zoom, scroll position, background colour, pages).
namespace SCRIBBLELib
{
    using System;
    using System.Drawing;

    public partial class ImageViewer
    {
        public void Redraw() { Invalidate(); Update(); }

        public void SetBackgroundColor(uint bgColor) { BackColor = Ole(bgColor); Invalidate(); }

        public void ZoomIn() { SetScale(scaleX * 1.25, scaleY * 1.25); }

        public void ZoomOut() { SetScale(scaleX / 1.25, scaleY / 1.25); }

        public void Zoom(short iXPercent, short iYPercent) { SetScale(iXPercent / 100.0, iYPercent / 100.0); }

        /// <summary>Fits the whole page into the control, keeping its aspect ratio.</summary>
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

        /// <summary>Moves within the scaled page: from 0 to as far as the page reaches past the control.</summary>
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
