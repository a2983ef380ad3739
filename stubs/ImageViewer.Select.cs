// Stand-in for the native image viewer control, which cannot be had here: the selection rectangle,
// cropping to it or handing it out, removing a plain border, and the backup of the current page.
namespace SCRIBBLELib
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    public partial class ImageViewer
    {
        public void DrawSelectionRect(int iLeft, int iTop, int iWidth, int iHeight) { selection = new Rectangle(iLeft, iTop, iWidth, iHeight); Invalidate(); }

        public void GetSelectionRect(ref int iLeft, ref int iTop, ref int iWidth, ref int iHeight)
        {
            iLeft = selection.Left;
            iTop = selection.Top;
            iWidth = selection.Width;
            iHeight = selection.Height;
        }

        public void ClearSelectionRect() { selection = Rectangle.Empty; Invalidate(); }

        /// <summary>The part of the page inside the selection, or null when they don't meet.</summary>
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

        /// <summary>Crops away the border of the top-left pixel's colour; false when there is none to remove.</summary>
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

        /// <summary>Brings back the page as last backed up, or as loaded.</summary>
        public void ResetDefaultImage(bool bReDraw)
        {
            if (Current == null || backup == null) return;
            pages[current] = To32(backup);
            if (bReDraw) Redraw();
        }
    }
}
