// Stand-in viewer control: the TIFF list and TIFF edits through ImageMagick's convert (libgdiplus
// can't add frames), and DICOM files through dcmtk.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;

    public partial class ImageViewer
    {
        readonly List<string> tifs = new List<string>();

        public bool AddTIF(string strFileName)
        {
            if (!File.Exists(strFileName)) return false;
            tifs.Add(strFileName);
            return true;
        }

        public bool SaveTIF(string strFileName) { return ToTiff(strFileName, tifs); }

        public short GetTIFCount() { return (short)tifs.Count; }

        public string GetTIFFileName(short iIndex) { return iIndex >= 0 && iIndex < tifs.Count ? tifs[iIndex] : ""; }

        public bool RemoveTIF(short iIndex)
        {
            if (iIndex < 0 || iIndex >= tifs.Count) return false;
            tifs.RemoveAt(iIndex);
            return true;
        }

        public void RemoveAllTIF() { tifs.Clear(); }

        public bool TIFDeletePage(string strFileName, short iPageNo)
        {
            int n = TiffPages(strFileName);
            return n > 1 && iPageNo >= 1 && iPageNo <= n && ToTiff(strFileName, Range(strFileName, 1, iPageNo - 1).Concat(Range(strFileName, iPageNo + 1, n)));
        }

        public bool TIFMerge(string strTIFFile1, string strTIFFile2, string strOutputTIFFile) { return File.Exists(strTIFFile1) && File.Exists(strTIFFile2) && ToTiff(strOutputTIFFile, new[] { strTIFFile1, strTIFFile2 }); }

        public bool TIFSplit(string strSourceTIFFile, short iStartFromPageNo, string strOutputTIFFile1, string strOutputTIFFile2)
        {
            int n = TiffPages(strSourceTIFFile);
            return iStartFromPageNo >= 2 && iStartFromPageNo <= n && ToTiff(strOutputTIFFile1, Range(strSourceTIFFile, 1, iStartFromPageNo - 1))
                && ToTiff(strOutputTIFFile2, Range(strSourceTIFFile, iStartFromPageNo, n));
        }

        public bool TIFAddPage(string strSourceTIFFile, short iInsertAtPageNo, string strAppendTIFFile)
        {
            int n = TiffPages(strSourceTIFFile);
            return iInsertAtPageNo >= 1 && iInsertAtPageNo <= n + 1 && File.Exists(strAppendTIFFile) && ToTiff(strSourceTIFFile,
                Range(strSourceTIFFile, 1, iInsertAtPageNo - 1).Concat(new[] { strAppendTIFFile }).Concat(Range(strSourceTIFFile, iInsertAtPageNo, n)));
        }

        public bool TIFSwap(string strSourceTIFFile, short iPage1, short iPage2)
        {
            int n = TiffPages(strSourceTIFFile);
            if (iPage1 < 1 || iPage2 < 1 || iPage1 > n || iPage2 > n) return false;
            var order = Range(strSourceTIFFile, 1, n).ToArray();
            order[iPage1 - 1] = Page(strSourceTIFFile, iPage2);
            order[iPage2 - 1] = Page(strSourceTIFFile, iPage1);
            return ToTiff(strSourceTIFFile, order);
        }

        public bool TIFExportPages(string strSourceTIF, short iStartPage, short iEndPage, string strOutputDir)
        {
            if (iStartPage < 1 || iEndPage < iStartPage || iEndPage > TiffPages(strSourceTIF) || !Directory.Exists(strOutputDir)) return false;
            var name = Path.GetFileNameWithoutExtension(strSourceTIF);
            return Enumerable.Range(iStartPage, iEndPage - iStartPage + 1)
                .All(p => ToTiff(Path.Combine(strOutputDir, name + "_" + p + ".tif"), new[] { Page(strSourceTIF, p) }));
        }

        public short TIFGetCompressionInfo(string strSourceTIF)
        {
            var b = ReadFile(strSourceTIF);
            if (b == null || b.Length < 8 || (b[0] != 'I' && b[0] != 'M')) return -1;
            try
            {
                for (int ifd = Number(b, 4, 4), i = 0; i < Number(b, ifd, 2); i++)
                    if (Number(b, ifd + 2 + 12 * i, 2) == 259) return (short)Number(b, ifd + 10 + 12 * i, 2);
                return 1;
            }
            catch (IndexOutOfRangeException) { return -1; }
        }

        public short TIFMergeMultiFiles(string strTIFFFileList, string strOutputTIFFile, string strDelimit)
        {
            var files = (strTIFFFileList ?? "").Split(new[] { strDelimit }, StringSplitOptions.RemoveEmptyEntries);
            return (short)(files.All(File.Exists) && ToTiff(strOutputTIFFile, files) ? 0 : -1);
        }

        public short ExportTIF(string strInputFile, string strOutputFile, string strFileType, short iPageNo, short iBpp)
        {
            var format = Format(strFileType);
            var depth = iBpp == 1 ? "-monochrome" : iBpp == 4 ? "-alpha off ( netscape: -posterize 2 -write mpr:p +delete ) +dither -remap mpr:p" : iBpp == 8 ? "-alpha off +dither -remap netscape:"
                : iBpp == 24 ? "-type TrueColor" : iBpp == 32 ? "-type TrueColorAlpha" : null;
            if (format == null || depth == null || iPageNo < 1 || iPageNo > TiffPages(strInputFile)) return -1;
            int bits = Math.Min(8, (int)iBpp);
            depth += $" -depth {bits} -define png:bit-depth={bits} -define png:color-type={(iBpp <= 8 ? 3 : iBpp == 24 ? 2 : 6)}";
            var args = new[] { Page(strInputFile, iPageNo) }.Concat(depth.Split(' ')).Concat(new[] { format + ":" + strOutputFile });
            return (short)(Run("convert", args.ToArray()) != null ? 0 : -1);
        }

        /// <summary>The n bytes at o in a TIFF block, read in its byte order.</summary>
        static int Number(byte[] tiff, int o, int n) { return Enumerable.Range(0, n).Sum(i => tiff[o + (tiff[0] == 'I' ? i : n - 1 - i)] << 8 * i); }

        static int TiffPages(string file)
        {
            var bytes = ReadFile(file);
            try { using (var img = Image.FromStream(new MemoryStream(bytes))) return img.GetFrameCount(FrameDimension.Page); }
            catch (ArgumentException) { return -1; }
        }

        static string Page(string file, int page) { return file + "[" + (page - 1) + "]"; }

        static IEnumerable<string> Range(string file, int first, int last) { return Enumerable.Range(first, Math.Max(0, last - first + 1)).Select(p => Page(file, p)); }

        static bool ToTiff(string output, IEnumerable<string> inputs)
        {
            var args = inputs.ToList();
            if (args.Count == 0 || string.IsNullOrEmpty(output)) return false;
            args.AddRange(new[] { "-scene", "0", "tiff:" + output });
            return Run("convert", args.ToArray()) != null;
        }

        static readonly Regex dicomLine = new Regex(@"^( *)\((\w{4},\w{4})\) (\w\w) (.*?) +# +(?:\d+|u/l), *\d+ (\S+)$");
        List<Bitmap> frames;
        /// <summary>Each top-level data element by its name, with sub-items Tag, VR and Value, then the items nested in it.</summary>
        readonly List<Tuple<string, List<string[]>>> dicomTags = new List<Tuple<string, List<string[]>>>();

        public bool DICOMLoadImage(string strFileName)
        {
            var dump = File.Exists(strFileName) ? Run("dcmdump", strFileName) : null;
            var dir = TempDir();
            if (dump == null || Run("dcmj2pnm", "+Fa", "+on", strFileName, Path.Combine(dir, "f")) == null) return false;
            frames = new List<Bitmap>();
            for (int i = 0; File.Exists(Path.Combine(dir, "f." + i + ".png")); i++)
                frames.Add(new Bitmap(new MemoryStream(File.ReadAllBytes(Path.Combine(dir, "f." + i + ".png")))));
            Directory.Delete(dir, true);
            dicomTags.Clear();
            foreach (var m in dump.Split('\n').Select(l => dicomLine.Match(l)).Where(m => m.Success))
            {
                var value = Regex.Replace(m.Groups[4].Value, @"^\[(.*)\]$|^\(no value available\)$", "$1");
                if (m.Groups[1].Length == 0 && !m.Groups[2].Value.StartsWith("fffe"))
                    dicomTags.Add(Tuple.Create(m.Groups[5].Value, new List<string[]> { new[] { "Tag", "(" + m.Groups[2].Value + ")" }, new[] { "VR", m.Groups[3].Value }, new[] { "Value", value } }));
                else if (dicomTags.Count > 0) dicomTags.Last().Item2.Add(new[] { m.Groups[5].Value, value });
            }
            return Show(frames, 1);
        }

        public short DICOMGetTotalPage() { return (short)(frames?.Count ?? 0); }

        public bool DICOMDisplayFrame(short iFrameIndex) { return frames != null && Show(frames, iFrameIndex + 1); }

        public bool DICOMDisplayAllFrame(int iElapse) { return DICOMDisplayAllFrameStartFrom(0, iElapse); }

        /// <summary>Returns after showing the last frame.</summary>
        public bool DICOMDisplayAllFrameStartFrom(short iStartFrameIndex, int iElapse)
        {
            if (frames == null || iStartFrameIndex < 0 || iStartFrameIndex >= frames.Count) return false;
            for (int i = iStartFrameIndex; i < frames.Count; i++)
            {
                if (i > iStartFrameIndex) Thread.Sleep(iElapse);
                Show(frames, i + 1);
                Refresh();
            }
            return true;
        }

        public int DICOMGetTagsCount() { return dicomTags.Count; }

        public string DICOMGetTagsName(int iIndex) { return iIndex >= 0 && iIndex < dicomTags.Count ? dicomTags[iIndex].Item1 : ""; }

        public int DICOMGetTagsSubItemCount(int iIndex) { return iIndex >= 0 && iIndex < dicomTags.Count ? dicomTags[iIndex].Item2.Count : -1; }

        public string DICOMGetTagsSubItemName(int iIndex, int iSubItemIndex) { return SubItem(iIndex, iSubItemIndex)[0]; }

        public string DICOMGetTagsSubItemValue(int iIndex, int iSubItemIndex) { return SubItem(iIndex, iSubItemIndex)[1]; }

        string[] SubItem(int i, int j)
        {
            return j >= 0 && j < DICOMGetTagsSubItemCount(i) ? dicomTags[i].Item2[j] : new[] { "", "" };
        }
    }
}
