// Stand-in viewer control: saving and handing out the page, printing (to a CUPS queue under Mono)
// and Exif tags, which libgdiplus neither reads nor writes.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    public partial class ImageViewer
    {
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

        static void ToClipboard(Image img)
        {
            var data = new DataObject(DataFormats.Bitmap, img);
            data.SetData("PNG", false, new MemoryStream(Png(img)));
            Clipboard.SetDataObject(data, true);
        }

        public bool WriteBinary(object pField)
        {
            if (Current == null || pField == null) return false;
            try { pField.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, pField, new object[] { Png(Composite()) }); return true; }
            catch (MissingMethodException) { return false; }
        }

        public void DeleteBitmapHandle(int iBitmapHandle)
        {
            Bitmap b;
            lock (handles) if (handles.TryGetValue(iBitmapHandle, out b) && handles.Remove(iBitmapHandle)) b.Dispose();
        }

        public short PrintImage(bool bShow)
        {
            var document = new PrintDocument();
            if (bShow)
                using (var dialog = new PrintDialog { Document = document })
                    if (dialog.ShowDialog() != DialogResult.OK) return -1;
            return Print(document);
        }

        public short PrintImage2Printer(string strPrintName)
        {
            if (!PrinterSettings.InstalledPrinters.Cast<string>().Contains(strPrintName)) return -1;
            var document = new PrintDocument();
            document.PrinterSettings.PrinterName = strPrintName;
            return Print(document);
        }

        short Print(PrintDocument document)
        {
            var page = Composite();
            if (page == null || !document.PrinterSettings.IsValid) return -1;
            document.PrintPage += (s, e) =>
            {
                var m = e.MarginBounds;
                float k = Math.Min((float)m.Width / page.Width, (float)m.Height / page.Height);
                e.Graphics.DrawImage(page, m.Left, m.Top, page.Width * k, page.Height * k);
            };
            try { document.Print(); return 0; }
            catch (InvalidPrinterException) { return -1; }
        }

        List<Tuple<int, int, int, byte[]>> exif = new List<Tuple<int, int, int, byte[]>>();

        static readonly Dictionary<int, string> tagNames = new Dictionary<int, string>
        {
            { 0x010E, "ImageDescription" }, { 0x010F, "Make" }, { 0x0110, "Model" }, { 0x0112, "Orientation" },
            { 0x011A, "XResolution" }, { 0x011B, "YResolution" }, { 0x0128, "ResolutionUnit" }, { 0x0131, "Software" },
            { 0x0132, "DateTime" }, { 0x013B, "Artist" }, { 0x8298, "Copyright" }, { 0x9003, "DateTimeOriginal" },
        };

        static readonly int[] typeSizes = { 0, 1, 1, 2, 4, 8, 1, 1, 2, 4, 8, 4, 8 };

        public short GetExifTagsCount() { return (short)exif.Count; }

        public string GetExifTagsName(short index)
        {
            if (index < 0 || index >= exif.Count) return "";
            string name;
            return tagNames.TryGetValue(exif[index].Item1, out name) ? name : "0x" + exif[index].Item1.ToString("X4");
        }

        public string GetExifTagsValue(short index)
        {
            if (index < 0 || index >= exif.Count) return "";
            var t = exif[index];
            var v = t.Item4;
            if (t.Item2 == 2) return Encoding.ASCII.GetString(v).TrimEnd('\0');
            int size = typeSizes[t.Item2];
            Func<int, long> n = o => t.Item2 == 9 || t.Item2 == 10 ? BitConverter.ToInt32(v, o) : BitConverter.ToUInt32(v, o);
            return string.Join(" ", Enumerable.Range(0, v.Length / size).Select(i =>
                size == 2 ? BitConverter.ToUInt16(v, 2 * i).ToString() : size == 4 ? n(4 * i).ToString() : size == 8 ? n(8 * i) + "/" + n(8 * i + 4) : v[i].ToString()));
        }

        /// <summary>Sets a tag, named as GetExifTagsName names it or as 0xNNNN, to an ASCII value.</summary>
        public bool SetExifStringValue(string strTagName, string strValue)
        {
            int id = tagNames.FirstOrDefault(p => p.Value == strTagName).Key;
            if (id == 0 && !(strTagName ?? "").StartsWith("0x") || id == 0 && !int.TryParse(strTagName.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out id)) return false;
            if (Current == null || strValue == null) return false;
            var value = Encoding.ASCII.GetBytes(strValue + "\0");
            exif.RemoveAll(t => t.Item1 == id);
            exif.Add(Tuple.Create(id, 2, value.Length, value));
            return true;
        }

        static List<Tuple<int, int, int, byte[]>> ReadExif(byte[] jpeg)
        {
            var tags = new List<Tuple<int, int, int, byte[]>>();
            for (int i = 2; jpeg.Length > 4 && jpeg[0] == 0xFF && jpeg[1] == 0xD8 && i + 10 < jpeg.Length && jpeg[i] == 0xFF; i += 2 + (jpeg[i + 2] << 8 | jpeg[i + 3]))
                if (jpeg[i + 1] == 0xE1 && Encoding.ASCII.GetString(jpeg, i + 4, 4) == "Exif")
                {
                    var tiff = jpeg.Skip(i + 10).Take((jpeg[i + 2] << 8 | jpeg[i + 3]) - 8).ToArray();
                    ReadIfd(tiff, Number(tiff, 4, 4), tags);
                    break;
                }
            return tags;
        }

        /// <summary>Values are held little-endian, as WriteExif writes them.</summary>
        static void ReadIfd(byte[] tiff, int at, List<Tuple<int, int, int, byte[]>> tags)
        {
            for (int n = Number(tiff, at, 2), e = at + 2; n-- > 0; e += 12)
            {
                int id = Number(tiff, e, 2), type = Number(tiff, e + 2, 2), count = Number(tiff, e + 4, 4);
                if (type < 1 || type > 12) continue;
                int size = typeSizes[type] * count, from = size > 4 ? Number(tiff, e + 8, 4) : e + 8, unit = Math.Min(4, typeSizes[type]);
                if (id == 0x8769) ReadIfd(tiff, Number(tiff, e + 8, 4), tags);
                else if (from + size <= tiff.Length) tags.Add(Tuple.Create(id, type, count, Enumerable.Range(0, size / unit).SelectMany(k => BitConverter.GetBytes(Number(tiff, from + unit * k, unit)).Take(unit)).ToArray()));
            }
        }

        void WriteExif(string jpegFile)
        {
            var tags = exif.Where(t => !new[] { 0x8769, 0x8825, 0xA005 }.Contains(t.Item1)).ToList();
            var tiff = new MemoryStream();
            var w = new BinaryWriter(tiff);
            w.Write(new byte[] { (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0 });
            w.Write((ushort)tags.Count);
            int data = 8 + 2 + 12 * tags.Count + 4;
            var extra = new MemoryStream();
            foreach (var t in tags)
            {
                w.Write((ushort)t.Item1); w.Write((ushort)t.Item2); w.Write(t.Item3);
                if (t.Item4.Length > 4) { w.Write(data + (int)extra.Length); extra.Write(t.Item4, 0, t.Item4.Length); if (extra.Length % 2 == 1) extra.WriteByte(0); }
                else w.Write(t.Item4.Concat(new byte[4 - t.Item4.Length]).ToArray());
            }
            w.Write(0);
            extra.WriteTo(tiff);
            var jpeg = File.ReadAllBytes(jpegFile);
            int length = (int)tiff.Length + 8;
            var segment = new byte[] { 0xFF, 0xE1, (byte)(length >> 8), (byte)length }.Concat(Encoding.ASCII.GetBytes("Exif\0\0")).Concat(tiff.ToArray());
            File.WriteAllBytes(jpegFile, jpeg.Take(2).Concat(segment).Concat(jpeg.Skip(2)).ToArray());
        }
    }
}
