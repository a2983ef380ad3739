/*
 * Exercises the viewer control's display state and its load and save paths. The display checks
 * cover zoom and scroll values, page loading and drawing a single page. The load checks cover .NET
 * and COM streams, bytes, file and HTTP URLs, a value-holding object, a picture box and the
 * clipboard. The save checks cover saving by type and size, as a thumbnail and as a bitmap handle.
 * Rendering checks draw the hosted control into a bitmap and read its pixels, and ComStream gives
 * the viewer a COM IStream that supports reading only.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class ViewLoadSaveTests
{
    [Fact]
    public void ZoomScrollAndBackgroundFollowTheCalls()
    {
        var v = Viewer.Loaded(Viewer.Marked(400, 300));
        // Zoom takes a percentage per axis, so 200 and 150 give scales 2.0 and 1.5.
        v.Zoom(200, 150);
        Assert.Equal(2.0, v.GetScaleX());
        Assert.Equal(1.5, v.GetScaleY());
        v.SetScrollBarPos(120, 45);
        Assert.Equal(120, v.GetHorzScrollBarPos());
        Assert.Equal(45, v.GetVertScrollBarPos());
        v.VScroll(7);
        // Scrolling to the end stops at the scaled height less the 150-pixel control height: 300 *
        // 1.5 - 150 = 300.
        Assert.Equal(300 * 1.5 - 150, v.GetVertScrollBarPos());
        // Out-of-range positions are clamped: -5 becomes 0 and 30000 becomes the maximum of 300.
        v.SetScrollBarPos(-5, 30000);
        Assert.Equal(0, v.GetHorzScrollBarPos());
        Assert.Equal(300, v.GetVertScrollBarPos());
        // AutoZoom fits the 400 x 300 image into the 200 x 150 control, giving 0.5.
        v.AutoZoom();
        Assert.Equal(0.5, v.GetScaleX());
        // At 25% the image covers only 100 x 75 pixels, so the tested point near the control's
        // corner shows the background colour.
        v.Zoom(25, 25);
        v.SetBackgroundColor(0x000000FF);
        var control = (Control)v;
        var shot = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
        Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(190, 145).ToArgb());
    }

    [Fact]
    public void TiffPagesLoadAndOnePageCanBeShownAlone()
    {
        var v = Viewer.New();
        var tiff = Viewer.Tiff("three.tif", 30, 40, 50);
        // LoadMultiPage returns 0 and shows the requested 1-based page, here the 40-pixel one; a
        // page past the end or a missing file gives -1.
        Assert.Equal(0, v.LoadMultiPage(tiff, 2));
        Assert.Equal(3, v.GetTotalPage());
        Assert.Equal(2, v.GetCurrentPage());
        Assert.Equal(40, Viewer.Saved(v).Width);
        Assert.Equal(-1, v.LoadMultiPage(tiff, 4));
        Assert.Equal(-1, v.LoadMultiPage(Path.Combine(Viewer.Dir, "missing.png"), 1));
        v.DrawPageOnly(3);
        var control = (Control)v;
        var shot = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
        // Page 3 is 50 x 60 with its blue square at 40..49 by 50..59, so the expected pixel lies
        // in it when the page is drawn unscaled at the origin.
        Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(45, 55).ToArgb());
    }

    /// <summary>
    /// Offers only a settable Value property to WriteBinary and ReadBinary.
    /// </summary>
    class Field { public object Value { get; set; } }

    [Fact]
    public void LoadsFromStreamsBytesUrlsFieldsPicturesAndClipboard()
    {
        var file = Viewer.File("load.png", Viewer.Marked(70));
        var bytes = File.ReadAllBytes(file);
        var v = Viewer.New();
        Assert.True(v.LoadFromStream(new MemoryStream(bytes)));
        Assert.True(v.LoadFromStream(new ComStream(bytes)));
        // An object that is neither kind of stream is refused.
        Assert.False(v.LoadFromStream("not a stream"));
        Assert.True(v.LoadFromByteArray(Convert.FromBase64String("AQAJAAADDAAAAAAAAwAAAAAAAwAAAAAA")));
        Assert.False(v.LoadFromByteArray(new byte[] { 1, 2, 3 }));
        Assert.True(v.LoadImageFromURL(new Uri(file).AbsoluteUri, 1));
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:18931/");
        listener.Start();
        // The thread answers exactly one request with the PNG bytes; the listener must already be
        // started when the viewer asks.
        new Thread(() => { var c = listener.GetContext(); c.Response.OutputStream.Write(bytes, 0, bytes.Length); c.Response.Close(); }).Start();
        Assert.True(v.LoadImageFromURL("http://127.0.0.1:18931/load.png", 1));
        listener.Stop();
        var field = new Field { Value = bytes };
        Assert.True(v.WriteBinary(field));
        var other = Viewer.New();
        // A second viewer loads the image from the bytes held in the same object.
        Assert.True(other.ReadBinary(field));
        Assert.Equal(1852, v.Copy2PictureBox().Width);
        other.ImportFromPictureBox(v.Copy2PictureBox());
        // The imported image keeps the 70-pixel width of load.png rather than the picture box's
        // width.
        Assert.Equal(70, Viewer.Saved(other).Width);
        Assert.True(v.Copy2Clipboard());
        // The paste relies on the image placed on the clipboard by the line above.
        Assert.True(Viewer.New().PasteFromClipboard());
    }

    [Fact]
    public void SavesEachTypeAndSizeAndRefusesWhatItCannotWrite()
    {
        var v = Viewer.Loaded();
        foreach (var type in new[] { "BMP", "JPG", "PNG", "GIF", "TIF" })
            Assert.Equal(0, v.Save(Path.Combine(Viewer.Dir, "saved." + type), type));
        Assert.Equal(-1, v.Save(Path.Combine(Viewer.Dir, "saved.xyz"), "XYZ"));
        Assert.Equal(-1, v.Save(Path.Combine(Viewer.Dir, "none", "x.png"), "PNG"));
        var sized = Path.Combine(Viewer.Dir, "sized.png");
        Assert.Equal(0, v.SaveBySize(sized, "PNG", 40, 20));
        Assert.Equal(new Size(40, 20), Image.FromFile(sized).Size);
        var thumb = Path.Combine(Viewer.Dir, "thumb.png");
        // The 80 x 60 default image is shrunk to 40 x 30 and centred, so the 5-row band at the top
        // shows the fill colour and the red corner, now 5 x 5, covers rows 5..9.
        Assert.Equal(0, v.CreateThumbnail(thumb, "PNG", 40, 40, 0x0000FF00));
        var t = new Bitmap(thumb);
        Assert.Equal(Color.Lime.ToArgb(), t.GetPixel(20, 2).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), t.GetPixel(1, 6).ToArgb());
        // Copy2HBITMAP returns a nonzero handle on success, which is then released with
        // DeleteBitmapHandle.
        int handle = v.Copy2HBITMAP();
        Assert.NotEqual(0, handle);
        v.DeleteBitmapHandle(handle);
    }

    /// <summary>
    /// Serves bytes to the viewer through IStream: only Read works, reporting the count actually
    /// read; seeking, writing, Stat and Clone throw NotSupportedException, and the other members do
    /// nothing.
    /// </summary>
    class ComStream : IStream
    {
        readonly MemoryStream data;
        public ComStream(byte[] bytes) { data = new MemoryStream(bytes); }
        public void Read(byte[] pv, int cb, IntPtr pcbRead) { Marshal.WriteInt32(pcbRead, data.Read(pv, 0, cb)); }
        public void Write(byte[] pv, int cb, IntPtr pcbWritten) { throw new NotSupportedException(); }
        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition) { throw new NotSupportedException(); }
        public void SetSize(long libNewSize) { throw new NotSupportedException(); }
        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { throw new NotSupportedException(); }
        public void Commit(int grfCommitFlags) { }
        public void Revert() { }
        public void LockRegion(long libOffset, long cb, int dwLockType) { }
        public void UnlockRegion(long libOffset, long cb, int dwLockType) { }
        public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag) { throw new NotSupportedException(); }
        public void Clone(out IStream ppstm) { throw new NotSupportedException(); }
    }
}
