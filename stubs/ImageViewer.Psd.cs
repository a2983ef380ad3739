// Stand-in for the native image viewer control, which cannot be had here: the layers of a Photoshop
// file that the control loads. The layer records are read here; ImageMagick decodes the images.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;

    public partial class ImageViewer
    {
        /// <summary>Name, bounds and opacity (0 to 255) of each layer of the PSD file last loaded.</summary>
        List<Tuple<string, Rectangle, short>> layers = new List<Tuple<string, Rectangle, short>>();
        string psdFile;

        public short PSDGetLayerCount() { return (short)layers.Count; }

        /// <summary>Shows the layer's own pixels, of the layer's size, as the control's image.</summary>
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

        /// <summary>For the bytes of a PSD file, keeps its layers and gives its composite image; null for other files.</summary>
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

        /// <summary>The layer records of the layer and mask section, after the header, colour data and resources.</summary>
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
