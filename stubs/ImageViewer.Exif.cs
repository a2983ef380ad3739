// Stand-in for the native image viewer control, which cannot be had here: the Exif tags of the
// current image, read from a JPEG's APP1 segment when it is loaded and written back into the JPEG
// that Save writes (libgdiplus does neither).
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    public partial class ImageViewer
    {
        /// <summary>The tags as (id, TIFF type, count, value bytes), in file order.</summary>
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

        /// <summary>Text for ASCII tags; numbers (fractions for rationals) joined by spaces for the others.</summary>
        public string GetExifTagsValue(short index)
        {
            if (index < 0 || index >= exif.Count) return "";
            var t = exif[index];
            var v = t.Item4;
            if (t.Item2 == 2) return Encoding.ASCII.GetString(v).TrimEnd('\0');
            int size = typeSizes[t.Item2];
            return string.Join(" ", Enumerable.Range(0, v.Length / size).Select(i =>
                size == 2 ? BitConverter.ToUInt16(v, 2 * i).ToString() : size == 4 ? BitConverter.ToUInt32(v, 4 * i).ToString()
                : size == 8 ? BitConverter.ToUInt32(v, 8 * i) + "/" + BitConverter.ToUInt32(v, 8 * i + 4) : v[i].ToString()));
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

        /// <summary>The tags of IFD0 and its Exif IFD in a JPEG's APP1 segment; none for other files.</summary>
        static List<Tuple<int, int, int, byte[]>> ReadExif(byte[] jpeg)
        {
            var tags = new List<Tuple<int, int, int, byte[]>>();
            for (int i = 2; jpeg.Length > 4 && jpeg[0] == 0xFF && jpeg[1] == 0xD8 && i + 10 < jpeg.Length && jpeg[i] == 0xFF; i += 2 + (jpeg[i + 2] << 8 | jpeg[i + 3]))
                if (jpeg[i + 1] == 0xE1 && Encoding.ASCII.GetString(jpeg, i + 4, 4) == "Exif" && jpeg[i + 10] == (byte)'I')
                {
                    var tiff = jpeg.Skip(i + 10).Take((jpeg[i + 2] << 8 | jpeg[i + 3]) - 8).ToArray();
                    ReadIfd(tiff, BitConverter.ToInt32(tiff, 4), tags);
                    break;
                }
            return tags;
        }

        static void ReadIfd(byte[] tiff, int at, List<Tuple<int, int, int, byte[]>> tags)
        {
            for (int n = BitConverter.ToUInt16(tiff, at), e = at + 2; n-- > 0; e += 12)
            {
                int id = BitConverter.ToUInt16(tiff, e), type = BitConverter.ToUInt16(tiff, e + 2), count = BitConverter.ToInt32(tiff, e + 4);
                if (type < 1 || type > 12) continue;
                int size = typeSizes[type] * count, from = size > 4 ? BitConverter.ToInt32(tiff, e + 8) : e + 8;
                if (id == 0x8769) ReadIfd(tiff, BitConverter.ToInt32(tiff, e + 8), tags);
                else if (from + size <= tiff.Length) tags.Add(Tuple.Create(id, type, count, tiff.Skip(from).Take(size).ToArray()));
            }
        }

        /// <summary>Puts the tags, all in IFD0 of a little-endian TIFF block, into an APP1 segment after the JPEG's start marker.</summary>
        void WriteExif(string jpegFile)
        {
            var tags = exif.Where(t => t.Item1 != 0x8769).ToList();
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
