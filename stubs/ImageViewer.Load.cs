// Stand-in for the native image viewer control, which cannot be had here: loading the image from a
// file, a stream, bytes, a URL, a picture, the clipboard or a database field.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;

    public partial class ImageViewer
    {
        public short LoadMultiPage(string strFileName, short iPage)
        {
            var bytes = ReadFile(strFileName);
            return (short)(bytes != null && LoadBytes(bytes, iPage) ? 0 : -1);
        }

        /// <summary>Takes a .NET Stream or a COM IStream, read from its current position to its end.</summary>
        public bool LoadFromStream(object pStream)
        {
            var ms = new MemoryStream();
            if (pStream is Stream stream) stream.CopyTo(ms);
            else if (pStream is IStream com) CopyTo(com, ms);
            else return false;
            return LoadBytes(ms.ToArray(), 1);
        }

        static void CopyTo(IStream com, Stream to)
        {
            var buffer = new byte[65536];
            var read = Marshal.AllocHGlobal(4);
            try
            {
                for (int n = 1; n > 0; to.Write(buffer, 0, n))
                {
                    com.Read(buffer, buffer.Length, read);
                    n = Marshal.ReadInt32(read);
                }
            }
            finally { Marshal.FreeHGlobal(read); }
        }

        public bool LoadFromByteArray(object pBuffer) { return pBuffer is byte[] bytes && LoadBytes(bytes, 1); }

        public bool LoadImageFromURL(string strURL, short iPageNo)
        {
            try
            {
                var uri = new Uri(strURL);
                var bytes = uri.IsFile ? ReadFile(uri.LocalPath) : new WebClient().DownloadData(uri);
                return bytes != null && LoadBytes(bytes, iPageNo);
            }
            catch (Exception e) when (e is UriFormatException || e is ArgumentException || e is WebException || e is NotSupportedException) { return false; }
        }

        public void ImportFromPictureBox(stdole.StdPicture pic)
        {
            var b = pic == null ? null : FromHandle(pic.Handle);
            if (b != null) Show(new List<Bitmap> { To32(b) }, 1);
        }

        public bool PasteFromClipboard()
        {
            var img = Clipboard.GetImage() ?? (Clipboard.GetData("PNG") is Stream png ? Image.FromStream(png) : null);
            return img != null && Show(new List<Bitmap> { To32(img) }, 1);
        }

        /// <summary>Loads the bytes held in the field's Value, read late bound as from an ADO field.</summary>
        public bool ReadBinary(object pField)
        {
            try { return pField?.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, pField, null) is byte[] bytes && LoadBytes(bytes, 1); }
            catch (MissingMethodException) { return false; }
        }

        public void DrawPageOnly(short iPage)
        {
            if (iPage < 1 || iPage > pages.Count) return;
            pageOnly = iPage - 1;
            Invalidate();
        }

        public void ClearDrawPageOnly() { pageOnly = -1; Invalidate(); }
    }
}
