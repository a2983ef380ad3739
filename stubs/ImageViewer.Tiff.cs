// Stand-in for the native image viewer control, which cannot be had here: the TIFF list and the calls
// that change TIFF files. libgdiplus cannot add frames to a TIFF, so ImageMagick's convert puts the
// pages together; it keeps each page's compression, and -scene 0 numbers the pages written from 0.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;

    public partial class ImageViewer
    {
        readonly List<string> tifs = new List<string>();

        public bool AddTIF(string strFileName)
        {
            if (!File.Exists(strFileName)) return false;
            tifs.Add(strFileName);
            return true;
        }

        public bool SaveTIF(string strFileName) { return Pages(strFileName, tifs); }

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
            return n > 1 && iPageNo >= 1 && iPageNo <= n && Pages(strFileName, Range(strFileName, 1, iPageNo - 1).Concat(Range(strFileName, iPageNo + 1, n)));
        }

        public bool TIFMerge(string strTIFFile1, string strTIFFile2, string strOutputTIFFile) { return File.Exists(strTIFFile1) && File.Exists(strTIFFile2) && Pages(strOutputTIFFile, new[] { strTIFFile1, strTIFFile2 }); }

        /// <summary>The first output gets the pages before the given one, the second the rest.</summary>
        public bool TIFSplit(string strSourceTIFFile, short iStartFromPageNo, string strOutputTIFFile1, string strOutputTIFFile2)
        {
            int n = TiffPages(strSourceTIFFile);
            return iStartFromPageNo >= 2 && iStartFromPageNo <= n && Pages(strOutputTIFFile1, Range(strSourceTIFFile, 1, iStartFromPageNo - 1))
                && Pages(strOutputTIFFile2, Range(strSourceTIFFile, iStartFromPageNo, n));
        }

        /// <summary>Puts every page of the appended file in at the given page (n + 1 appends it at the end).</summary>
        public bool TIFAddPage(string strSourceTIFFile, short iInsertAtPageNo, string strAppendTIFFile)
        {
            int n = TiffPages(strSourceTIFFile);
            return iInsertAtPageNo >= 1 && iInsertAtPageNo <= n + 1 && File.Exists(strAppendTIFFile) && Pages(strSourceTIFFile,
                Range(strSourceTIFFile, 1, iInsertAtPageNo - 1).Concat(new[] { strAppendTIFFile }).Concat(Range(strSourceTIFFile, iInsertAtPageNo, n)));
        }

        public bool TIFSwap(string strSourceTIFFile, short iPage1, short iPage2)
        {
            int n = TiffPages(strSourceTIFFile);
            if (iPage1 < 1 || iPage2 < 1 || iPage1 > n || iPage2 > n) return false;
            var order = Range(strSourceTIFFile, 1, n).ToArray();
            order[iPage1 - 1] = Page(strSourceTIFFile, iPage2);
            order[iPage2 - 1] = Page(strSourceTIFFile, iPage1);
            return Pages(strSourceTIFFile, order);
        }

        /// <summary>Writes each page of the range to its own file, name_page.tif, in the directory.</summary>
        public bool TIFExportPages(string strSourceTIF, short iStartPage, short iEndPage, string strOutputDir)
        {
            if (iStartPage < 1 || iEndPage < iStartPage || iEndPage > TiffPages(strSourceTIF) || !Directory.Exists(strOutputDir)) return false;
            var name = Path.GetFileNameWithoutExtension(strSourceTIF);
            return Enumerable.Range(iStartPage, iEndPage - iStartPage + 1)
                .All(p => Pages(Path.Combine(strOutputDir, name + "_" + p + ".tif"), new[] { Page(strSourceTIF, p) }));
        }

        /// <summary>The value of the first page's Compression tag (259): 1 none, 4 CCITT G4, 5 LZW, 7 JPEG, 32773 PackBits.</summary>
        public short TIFGetCompressionInfo(string strSourceTIF)
        {
            var b = ReadFile(strSourceTIF);
            if (b == null || b.Length < 8 || (b[0] != 'I' && b[0] != 'M')) return -1;
            Func<int, int, int> at = (o, n) => Enumerable.Range(0, n).Sum(i => b[o + (b[0] == 'I' ? i : n - 1 - i)] << 8 * i);
            try
            {
                for (int ifd = at(4, 4), i = 0; i < at(ifd, 2); i++)
                    if (at(ifd + 2 + 12 * i, 2) == 259) return (short)at(ifd + 10 + 12 * i, 2);
                return 1;
            }
            catch (IndexOutOfRangeException) { return -1; }
        }

        public short TIFMergeMultiFiles(string strTIFFFileList, string strOutputTIFFile, string strDelimit)
        {
            var files = (strTIFFFileList ?? "").Split(new[] { strDelimit }, StringSplitOptions.RemoveEmptyEntries);
            return (short)(files.All(File.Exists) && Pages(strOutputTIFFile, files) ? 0 : -1);
        }

        /// <summary>Writes one page (from 1) of the input as the type given, with 1, 4, 8, 24 or 32 bits a pixel.</summary>
        public short ExportTIF(string strInputFile, string strOutputFile, string strFileType, short iPageNo, short iBpp)
        {
            var format = Format(strFileType);
            var depth = iBpp == 1 ? new[] { "-monochrome" } : iBpp == 4 || iBpp == 8 ? new[] { "-colors", (1 << iBpp).ToString(), "-type", "Palette" }
                : iBpp == 24 ? new[] { "-type", "TrueColor" } : iBpp == 32 ? new[] { "-type", "TrueColorAlpha" } : null;
            if (format == null || depth == null || iPageNo < 1 || iPageNo > TiffPages(strInputFile)) return -1;
            var args = new[] { Page(strInputFile, iPageNo) }.Concat(depth).Concat(new[] { format + ":" + strOutputFile });
            return (short)(Run("convert", args.ToArray()) != null ? 0 : -1);
        }

        /// <summary>The number of pages of an image file, or -1 when it can't be read.</summary>
        static int TiffPages(string file)
        {
            var bytes = ReadFile(file);
            try { using (var img = Image.FromStream(new MemoryStream(bytes))) return img.GetFrameCount(FrameDimension.Page); }
            catch (ArgumentException) { return -1; }
        }

        static string Page(string file, int page) { return file + "[" + (page - 1) + "]"; }

        static IEnumerable<string> Range(string file, int first, int last) { return Enumerable.Range(first, Math.Max(0, last - first + 1)).Select(p => Page(file, p)); }

        /// <summary>Writes the pages ImageMagick reads from the inputs, in order, as one TIFF.</summary>
        static bool Pages(string output, IEnumerable<string> inputs)
        {
            var args = inputs.ToList();
            if (args.Count == 0 || string.IsNullOrEmpty(output)) return false;
            args.AddRange(new[] { "-scene", "0", "tiff:" + output });
            return Run("convert", args.ToArray()) != null;
        }
    }
}
