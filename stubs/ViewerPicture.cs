// Stand-in for the OLE picture the native control hands out: a bitmap handle of the viewer's table.
namespace SCRIBBLELib
{
    using System;

    class ViewerPicture : stdole.StdPicture
    {
        readonly int handle;

        public ViewerPicture(int handle) { this.handle = handle; }

        public int Handle { get { return handle; } }

        public int hPal { get; set; }

        /// <summary>PICTYPE_BITMAP.</summary>
        public short Type { get { return 1; } }

        public int Width { get { return ImageViewer.Himetric(handle, true); } }

        public int Height { get { return ImageViewer.Himetric(handle, false); } }

        public void Render(int hdc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, IntPtr prcWBounds) { throw new NotSupportedException(); }
    }
}
