// Stand-in for the native image viewer control, which cannot be had here: the PDFEdit calls, which
// change PDF files with PDFsharp, take their images out with PdfPig and render pages with pdftoppm.
// Positions are in points from the page's top left; pages count from 1.
namespace SCRIBBLELib
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using PdfSharp;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;
    using PdfSharp.Pdf.IO;

    public partial class ImageViewer
    {
        /// <summary>A PDF file opened for changes; null when it can't be read.</summary>
        static PdfDocument OpenPdf(string file, PdfDocumentOpenMode mode = PdfDocumentOpenMode.Modify)
        {
            var bytes = ReadFile(file);
            try { return bytes == null ? null : PdfReader.Open(new MemoryStream(bytes), mode); }
            catch (Exception e) when (e is PdfSharpException || e is InvalidOperationException || e is IOException) { return null; }
        }

        static bool SavePlain(PdfDocument doc, string file) { return doc != null && Save(doc, file, false, new Security()); }

        /// <summary>Draws on pages first to last of a file and writes the result.</summary>
        static bool DrawPages(string source, string output, short first, short last, Action<XGraphics, PdfPage> draw)
        {
            var doc = OpenPdf(source);
            if (doc == null || first < 1 || first > last || last > doc.PageCount) return false;
            for (int i = first - 1; i < last; i++)
                using (var g = XGraphics.FromPdfPage(doc.Pages[i])) draw(g, doc.Pages[i]);
            return SavePlain(doc, output);
        }

        /// <summary>Pages from..to of each file in turn (to -1 for the last; an empty range is allowed) in a new document;
        /// null when a file can't be read or a range is out of bounds.</summary>
        static PdfDocument Concat(params (string file, int from, int to)[] parts)
        {
            var doc = new PdfDocument();
            foreach (var p in parts)
            {
                var src = OpenPdf(p.file, PdfDocumentOpenMode.Import);
                int to = p.to < 0 ? src?.PageCount ?? 0 : p.to;
                if (src == null || p.from < 1 || p.from > to + 1 || to > src.PageCount) return null;
                for (int i = p.from - 1; i < to; i++) doc.AddPage(src.Pages[i]);
            }
            return doc;
        }

        /// <summary>Renders the page at 72 dpi times the scale, written as the output's extension names.</summary>
        public bool PDFEditGetBitmapBySize(string strPDFFile, short iPage, double iScale, string strOutputImageFile)
        {
            var dir = TempDir();
            var page = iPage.ToString();
            var png = Path.Combine(dir, "p.png");
            if (iPage < 1 || Run("pdftoppm", "-r", (72 * iScale).ToString(CultureInfo.InvariantCulture), "-f", page, "-l", page, "-singlefile", "-png", strPDFFile, Path.Combine(dir, "p")) == null || !File.Exists(png)) return false;
            using (var b = new Bitmap(png)) return Write(b, strOutputImageFile, Path.GetExtension(strOutputImageFile)) == 0;
        }

        /// <summary>Puts every page of the appended file before the given page; one past the last appends them.</summary>
        public bool PDFEditAddPage(string strSourceFile, short iPageInsert, string strAppendFile, string strOutputFile)
        {
            return SavePlain(Concat((strSourceFile, 1, iPageInsert - 1), (strAppendFile, 1, -1), (strSourceFile, iPageInsert, -1)), strOutputFile);
        }

        public bool PDFEditAddWatermarkImage(string strSourceFile, string strOutputFile, string strImageFile, short iStartPage, short iEndPage, int iX, int iY, double iScaleX, double iScaleY)
        {
            var png = Png(strImageFile);
            return png != null && DrawPages(strSourceFile, strOutputFile, iStartPage, iEndPage, (g, p) => DrawImage(g, png, iX, iY, iScaleX, iScaleY));
        }

        /// <summary>Crosses each page with its two diagonals.</summary>
        public bool PDFEditAddWatermarkLines(string strSourceFile, string strOutputFile, short iStartPage, short iEndPage, short iStrokeWidth, short iRed, short iGreen, short iBlue)
        {
            var pen = new XPen(Rgb(iRed, iGreen, iBlue), iStrokeWidth);
            return DrawPages(strSourceFile, strOutputFile, iStartPage, iEndPage, (g, p) =>
            {
                g.DrawLine(pen, 0, 0, p.Width.Point, p.Height.Point);
                g.DrawLine(pen, 0, p.Height.Point, p.Width.Point, 0);
            });
        }

        static bool Watermark(string source, string output, string text, short first, short last, XFont font, XColor color, short rotation, Func<PdfPage, XPoint> at, XStringFormat format)
        {
            return DrawPages(source, output, first, last, (g, p) =>
            {
                var point = at(p);
                g.RotateAtTransform(-rotation, point);
                g.DrawString(text, font, new XSolidBrush(color), point, format);
            });
        }

        /// <summary>Alignments 0, 1 and 2 put the text at the page's left, centre and right, and top, middle and bottom.</summary>
        public bool PDFEditAddWatermarkText1(string strSourceFile, string strOutputFile, string strText, short iStartPage, short iEndPage, short iFontSize, string strFontName, bool bFontBold, bool bFontItalic, short iRotation, short iHorizAlignment, short iVertAlignment, short iTextRed, short iTextGreen, short iTextBlue)
        {
            int h = Math.Max(0, Math.Min(2, (int)iHorizAlignment)), v = Math.Max(0, Math.Min(2, (int)iVertAlignment));
            var format = new XStringFormat { Alignment = (XStringAlignment)h, LineAlignment = (XLineAlignment)v };
            return Watermark(strSourceFile, strOutputFile, strText, iStartPage, iEndPage, PdfFont(strFontName, iFontSize, bFontBold, bFontItalic, false), Rgb(iTextRed, iTextGreen, iTextBlue), iRotation, p => new XPoint(p.Width.Point * h / 2, p.Height.Point * v / 2), format);
        }

        public bool PDFEditAddWatermarkText2(string strSourceFile, string strOutputFile, string strText, short iStartPage, short iEndPage, short iFontSize, string strFontName, bool bFontBold, bool bFontItalic, short iRotation, int iX, int iY, short iTextRed, short iTextGreen, short iTextBlue)
        {
            return Watermark(strSourceFile, strOutputFile, strText, iStartPage, iEndPage, PdfFont(strFontName, iFontSize, bFontBold, bFontItalic, false), Rgb(iTextRed, iTextGreen, iTextBlue), iRotation, p => new XPoint(iX, iY), XStringFormats.TopLeft);
        }

        /// <summary>Sets every page's crop box.</summary>
        public bool PDFEditCrop(string strSourceFile, int iLeft, int iTop, int iRight, int iBottom, string strOutputFile)
        {
            var doc = OpenPdf(strSourceFile);
            if (doc == null || iRight <= iLeft || iBottom <= iTop) return false;
            foreach (var p in doc.Pages) p.CropBox = new PdfRectangle(new XPoint(iLeft, p.Height.Point - iBottom), new XPoint(iRight, p.Height.Point - iTop));
            return SavePlain(doc, strOutputFile);
        }

        public bool PDFEditDeletePage(string strSourceFile, short iPage)
        {
            var doc = OpenPdf(strSourceFile);
            if (doc == null || iPage < 1 || iPage > doc.PageCount) return false;
            doc.Pages.RemoveAt(iPage - 1);
            return SavePlain(doc, strSourceFile);
        }

        public bool PDFEditEncrypt(string strSourceFile, string strOutputFile, string strUserPass, string strOwnerPass)
        {
            var doc = OpenPdf(strSourceFile);
            return doc != null && Save(doc, strOutputFile, false, new Security { Owner = strOwnerPass, User = strUserPass });
        }

        /// <summary>The first page's size in points.</summary>
        public bool PDFEditGetFileInfo(string strSourceFile, ref int iWidth, ref int iHeight)
        {
            var doc = OpenPdf(strSourceFile, PdfDocumentOpenMode.Import);
            if (doc == null || doc.PageCount == 0) return false;
            iWidth = (int)Math.Round(doc.Pages[0].Width.Point);
            iHeight = (int)Math.Round(doc.Pages[0].Height.Point);
            return true;
        }

        /// <summary>Writes page{P}_{N}.png, or .jpg for a JPEG that PdfPig leaves as it is, into an existing directory.</summary>
        public bool PDFEditImageExtract(string strSourceFile, string strOutputDir)
        {
            if (!Directory.Exists(strOutputDir)) return false;
            using (var d = OpenPig(ReadFile(strSourceFile)))
            {
                if (d == null) return false;
                foreach (var page in d.GetPages())
                {
                    int n = 0;
                    foreach (var img in page.GetImages())
                    {
                        var name = Path.Combine(strOutputDir, "page" + page.Number + "_" + ++n);
                        if (img.TryGetPng(out var png)) File.WriteAllBytes(name + ".png", png);
                        else File.WriteAllBytes(name + ".jpg", img.RawMemory.ToArray());
                    }
                }
                return true;
            }
        }

        public bool PDFEditMasking(string strSourceFile, string strOutputFile, short iStartPage, short iEndPage, int iX, int iY, int iWidth, int iHeight, short iRectRed, short iRectGreen, short iRectBlue)
        {
            var brush = new XSolidBrush(Rgb(iRectRed, iRectGreen, iRectBlue));
            return DrawPages(strSourceFile, strOutputFile, iStartPage, iEndPage, (g, p) => g.DrawRectangle(brush, iX, iY, iWidth, iHeight));
        }

        public bool PDFEditMerge(string strSource1File, string strSource2File, string strOutputFile)
        {
            return SavePlain(Concat((strSource1File, 1, -1), (strSource2File, 1, -1)), strOutputFile);
        }

        public bool PDFEditMergeEx(string strSource1File, short iSource1StartPage, short iSource1EndPage, string strSource2File, short iSource2StartPage, short iSource2EndPage, string strOutputFile)
        {
            return SavePlain(Concat((strSource1File, iSource1StartPage, iSource1EndPage), (strSource2File, iSource2StartPage, iSource2EndPage)), strOutputFile);
        }

        /// <summary>A root bookmark on the first page holds one bookmark for the start of each source.</summary>
        public bool PDFEditMergeWithBookmarks(string strSource1File, string strSource2File, string strOutputFile, string strBookmarkRootTitle, string strSource1OutlineTitle, string strSource2OutlineTitle)
        {
            var first = OpenPdf(strSource1File, PdfDocumentOpenMode.Import);
            var doc = Concat((strSource1File, 1, -1), (strSource2File, 1, -1));
            if (first == null || doc == null || doc.PageCount == first.PageCount) return false;
            var root = doc.Outlines.Add(strBookmarkRootTitle, doc.Pages[0], true);
            root.Outlines.Add(strSource1OutlineTitle, doc.Pages[0]);
            root.Outlines.Add(strSource2OutlineTitle, doc.Pages[first.PageCount]);
            return SavePlain(doc, strOutputFile);
        }

        /// <summary>Turns the page clockwise by a multiple of 90 degrees.</summary>
        public bool PDFEditRotate(string strSourceFile, string strOutputFile, short iPageNo, short iRotateAngle)
        {
            var doc = OpenPdf(strSourceFile);
            if (doc == null || iPageNo < 1 || iPageNo > doc.PageCount || iRotateAngle % 90 != 0) return false;
            var page = doc.Pages[iPageNo - 1];
            page.Rotate = ((page.Rotate + iRotateAngle) % 360 + 360) % 360;
            return SavePlain(doc, strOutputFile);
        }

        /// <summary>The pages before the given one go to the first file, the rest to the second.</summary>
        public bool PDFEditSplit(string strSourceFile, short iStartFromPageNo, string strOutputFile1, string strOutputFile2)
        {
            var doc = OpenPdf(strSourceFile, PdfDocumentOpenMode.Import);
            if (doc == null || iStartFromPageNo < 2 || iStartFromPageNo > doc.PageCount) return false;
            return SavePlain(Concat((strSourceFile, 1, iStartFromPageNo - 1)), strOutputFile1) && SavePlain(Concat((strSourceFile, iStartFromPageNo, -1)), strOutputFile2);
        }
    }
}
