// Stand-in for the native image viewer control, which cannot be had here: saving the current page
// and handing it out as a picture, a bitmap handle, clipboard contents or a database field's bytes.
namespace SCRIBBLELib
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class ImageViewer
    {
        /// <summary>A JPEG gets the current Exif tags too.</summary>
        public short Save(string strFileName, string strFileType)
        {
            short status = Write(Composite(), strFileName, strFileType);
            if (status == 0 && ImageFormat.Jpeg.Equals(Format(strFileType)) && exif.Count > 0) WriteExif(strFileName);
            return status;
        }

        public short SaveBySize(string strFileName, string strFileType, short iUserWidth, short iUserHeight)
        {
            if (Current == null || iUserWidth < 1 || iUserHeight < 1) return -1;
            using (var b = new Bitmap(Composite(), iUserWidth, iUserHeight)) return Write(b, strFileName, strFileType);
        }

        /// <summary>The page scaled to fit the thumbnail, centred on the background colour.</summary>
        public short CreateThumbnail(string strFileName, string strFileType, short iThumbnailWidth, short iThumbnailHeight, uint clrBackColor)
        {
            if (Current == null || iThumbnailWidth < 1 || iThumbnailHeight < 1) return -1;
            double s = Math.Min((double)iThumbnailWidth / Current.Width, (double)iThumbnailHeight / Current.Height);
            int w = (int)(Current.Width * s), h = (int)(Current.Height * s);
            using (var b = new Bitmap(iThumbnailWidth, iThumbnailHeight))
            {
                using (var g = Graphics.FromImage(b))
                {
                    g.Clear(Ole(clrBackColor));
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(Composite(), (iThumbnailWidth - w) / 2, (iThumbnailHeight - h) / 2, w, h);
                }
                return Write(b, strFileName, strFileType);
            }
        }

        public stdole.StdPicture Copy2PictureBox() { return Current == null ? null : new ViewerPicture(AddHandle(To32(Composite()))); }

        public int Copy2HBITMAP() { return AddHandle(To32(Composite())); }

        public bool Copy2Clipboard()
        {
            if (Current == null) return false;
            ToClipboard(Composite());
            return true;
        }

        /// <summary>Puts the image on the clipboard as a bitmap and as PNG bytes, the form other programs read too.</summary>
        static void ToClipboard(Image img)
        {
            var data = new DataObject(DataFormats.Bitmap, img);
            var png = new MemoryStream();
            img.Save(png, ImageFormat.Png);
            data.SetData("PNG", false, png);
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>Puts the page as PNG bytes into the field's Value, set late bound as on an ADO field.</summary>
        public bool WriteBinary(object pField)
        {
            if (Current == null || pField == null) return false;
            var ms = new MemoryStream();
            Composite().Save(ms, ImageFormat.Png);
            try { pField.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, pField, new object[] { ms.ToArray() }); return true; }
            catch (MissingMethodException) { return false; }
        }

        public void DeleteBitmapHandle(int iBitmapHandle)
        {
            Bitmap b;
            lock (handles) if (handles.TryGetValue(iBitmapHandle, out b) && handles.Remove(iBitmapHandle)) b.Dispose();
        }
    }
}
