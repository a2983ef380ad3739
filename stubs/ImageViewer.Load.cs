// Stand-in viewer control: loading, and the layers of a loaded PSD file.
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
    using System.Text;
    using System.Windows.Forms;

    public partial class ImageViewer
    {
        public short LoadMultiPage(string strFileName, short iPage)
        {
            var bytes = ReadFile(strFileName);
            return (short)(bytes != null && LoadBytes(bytes, iPage) ? 0 : -1);
        }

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

        /// <summary>Name, bounds and opacity (0 to 255) of each layer of the PSD file last loaded.</summary>
        List<Tuple<string, Rectangle, short>> layers = new List<Tuple<string, Rectangle, short>>();
        string psdFile;

        public short PSDGetLayerCount() { return (short)layers.Count; }

        public bool PSDShowLayerImage(short iIndex)
        {
            var b = iIndex >= 0 && iIndex < layers.Count ? Magick(psdFile + "[" + (iIndex + 1) + "]") : null;
            return b != null && Show(new List<Bitmap> { b }, 1);
        }

        public short PSDGetLayerHeight(short iIndex) { return (short)Layer(iIndex).Item2.Height; }

        public short PSDGetLayerLeft(short iIndex) { return (short)Layer(iIndex).Item2.Left; }

        public string PSDGetLayerName(short iIndex) { return Layer(iIndex).Item1; }

        public short PSDGetLayerOpacity(short iIndex) { return Layer(iIndex).Item3; }

        public short PSDGetLayerWidth(short iIndex) { return (short)Layer(iIndex).Item2.Width; }

        public short PSDGetLayerTop(short iIndex) { return (short)Layer(iIndex).Item2.Top; }

        Tuple<string, Rectangle, short> Layer(short i)
        {
            return i >= 0 && i < layers.Count ? layers[i] : Tuple.Create("", new Rectangle(-1, -1, -1, -1), (short)-1);
        }

        List<Bitmap> ReadPsd(byte[] b)
        {
            layers.Clear();
            if (b.Length < 26 || Encoding.ASCII.GetString(b, 0, 4) != "8BPS") return null;
            psdFile = Path.Combine(TempDir(), "file.psd");
            File.WriteAllBytes(psdFile, b);
            try { layers = ReadLayers(b); }
            catch (IndexOutOfRangeException) { return null; }
            var composite = Magick(psdFile + "[0]");
            return composite == null ? null : new List<Bitmap> { composite };
        }

        static List<Tuple<string, Rectangle, short>> ReadLayers(byte[] b)
        {
            int o = 26, length;
            Func<int, int> next = n => { int v = 0; for (int i = 0; i < n; i++) v = v << 8 | b[o++]; return v; };
            length = next(4); o += length;
            length = next(4); o += length;
            next(4);
            int count = next(4) == 0 ? 0 : Math.Abs((short)next(2));
            var list = new List<Tuple<string, Rectangle, short>>();
            for (int i = 0; i < count; i++)
            {
                int top = next(4), left = next(4), bottom = next(4), right = next(4), channels = next(2);
                o += 6 * channels + 8;
                short opacity = b[o];
                o += 4;
                length = next(4);
                int end = o + length;
                length = next(4); o += length;
                length = next(4); o += length;
                list.Add(Tuple.Create(Encoding.UTF8.GetString(b, o + 1, b[o]), Rectangle.FromLTRB(left, top, right, bottom), opacity));
                o = end;
            }
            return list;
        }
    }
}
