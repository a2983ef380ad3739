// Stand-in viewer control: PDFs written and edited with PDFsharp (DejaVu fonts), read with PdfPig,
// rendered by pdftoppm at 72 dpi. Positions are in points from a page's top left; pages count from 1.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using PdfSharp;
    using PdfSharp.Drawing;
    using PdfSharp.Fonts;
    using PdfSharp.Pdf;
    using PdfSharp.Pdf.AcroForms;
    using PdfSharp.Pdf.IO;
    using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

    public partial class ImageViewer
    {
        /// <summary>Permissions in the 128-bit list's order, less text extraction, which PDFsharp can't set.</summary>
        class Security
        {
            public string Owner, User;
            public bool Strong = true;
            public bool[] Permit = Enumerable.Repeat(true, 7).ToArray();

            public string Apply(PdfDocument doc)
            {
                if (string.IsNullOrEmpty(Owner) && string.IsNullOrEmpty(User) && Permit.All(p => p)) return "";
                var s = doc.SecuritySettings;
                var owner = string.IsNullOrEmpty(Owner) ? Guid.NewGuid().ToString("N") : Owner;
                s.OwnerPassword = owner;
                s.UserPassword = User ?? "";
                s.PermitPrint = Permit[0];
                s.PermitFullQualityPrint = Permit[1];
                s.PermitModifyDocument = Permit[2];
                s.PermitExtractContent = Permit[3];
                s.PermitAnnotations = Permit[4];
                s.PermitFormsFill = Permit[5];
                s.PermitAssembleDocument = Permit[6];
                if (Strong) doc.SecurityHandler.SetEncryptionToV2With128Bits();
                else doc.SecurityHandler.SetEncryptionToV1();
                return owner;
            }
        }

        class DejaVu : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                var f = familyName.ToLowerInvariant();
                bool serif = f.Contains("times") || f.Contains("roman") || f.Contains("serif") && !f.Contains("sans");
                var face = f.Contains("mono") || f.Contains("courier") ? "DejaVuSansMono" : serif ? "DejaVuSerif" : "DejaVuSans";
                return new FontResolverInfo(face + (bold || italic ? "-" : "") + (bold ? "Bold" : "") + (italic ? serif ? "Italic" : "Oblique" : ""));
            }

            public byte[] GetFont(string faceName) { return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/" + faceName + ".ttf"); }
        }

        class FontChoice { public string Name; public bool Bold, Italic, Embed; }

        Security security = new Security();
        PdfDocument annotated, writer = new PdfDocument();
        readonly List<FontChoice> fonts = new List<FontChoice>();
        readonly List<byte[]> pdfImages = new List<byte[]>();
        XColor textColor = XColors.Black;

        static ImageViewer() { GlobalFontSettings.FontResolver = new DejaVu(); }

        static XFont PdfFont(string name, double size, bool bold, bool italic, bool embed)
        {
            var style = (bold ? XFontStyleEx.Bold : 0) | (italic ? XFontStyleEx.Italic : 0);
            return new XFont(name, size, style, new XPdfFontOptions(embed ? PdfFontEmbedding.EmbedCompleteFontFile : PdfFontEmbedding.TryComputeSubset));
        }

        static XColor Rgb(short r, short g, short b) { return XColor.FromArgb(r, g, b); }

        static byte[] Png(string file)
        {
            var img = ImageFile(file);
            return img == null ? null : Png(img);
        }

        static byte[] Png(Image img)
        {
            var ms = new MemoryStream();
            img.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }

        static XImage XImageOf(byte[] png) { return XImage.FromStream(new MemoryStream(png)); }

        static PdfDocument FromImages(IEnumerable<Image> images)
        {
            var doc = new PdfDocument();
            foreach (var img in images)
            {
                var x = XImageOf(Png(img));
                var page = doc.AddPage();
                page.Width = XUnit.FromPoint(x.PointWidth);
                page.Height = XUnit.FromPoint(x.PointHeight);
                using (var g = XGraphics.FromPdfPage(page)) g.DrawImage(x, 0, 0, x.PointWidth, x.PointHeight);
            }
            return doc;
        }

        static bool DrawOn(PdfDocument doc, int page, Action<XGraphics> draw)
        {
            if (doc == null || page < 1 || page > doc.PageCount) return false;
            using (var g = XGraphics.FromPdfPage(doc.Pages[page - 1])) draw(g);
            return true;
        }

        static bool Save(PdfDocument doc, string file, bool fastWeb, Security sec)
        {
            string owner;
            try
            {
                owner = sec.Apply(doc);
                var bytes = new MemoryStream();
                doc.Save(bytes, false);
                File.WriteAllBytes(file, bytes.ToArray());
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException || e is ArgumentException) { return false; }
            return !fastWeb || Run("qpdf", "--password=" + owner, "--linearize", file, file + ".linear") != null && Replace(file + ".linear", file);
        }

        static bool Replace(string from, string to)
        {
            try
            {
                File.Delete(to);
                File.Move(from, to);
                return true;
            }
            catch (IOException) { return false; }
        }

        /// <summary>PDFsharp saves a document once: it is saved to memory and opened twice.</summary>
        static PdfDocument Copy(ref PdfDocument doc)
        {
            var bytes = new MemoryStream();
            doc.Save(bytes, false);
            doc = PdfReader.Open(new MemoryStream(bytes.ToArray()), PdfDocumentOpenMode.Modify);
            return PdfReader.Open(new MemoryStream(bytes.ToArray()), PdfDocumentOpenMode.Modify);
        }

        public short Image2PDF(string strSourceFile, string strPDFFile)
        {
            var bytes = ReadFile(strSourceFile);
            try { return (short)(bytes != null && Save(FromImages(ReadPages(bytes)), strPDFFile, false, security) ? 0 : -1); }
            catch (ArgumentException) { return -1; }
        }

        public bool SavePDF(string strOutputPDFFile, bool bFastWebAccess) { return SaveHeld(strOutputPDFFile, bFastWebAccess, security); }

        PdfDocument Held() { return Current == null ? null : pdf != null ? Modifiable(pdf) : FromImages(pages.Select((p, i) => i == current ? Composite() : p)); }

        bool SaveHeld(string file, bool fastWeb, Security sec)
        {
            var doc = annotated != null ? Copy(ref annotated) : Held();
            return doc != null && Save(doc, file, fastWeb, sec);
        }

        /// <summary>Mode 0 is 40-bit RC4, any other 128-bit RC4.</summary>
        public bool SavePDFWithPassword(string strOutputPDFFile, bool bFastWebAccess, int iEncrypeMode, string strOwnerPassword, string strUserPassword)
        {
            return SaveHeld(strOutputPDFFile, bFastWebAccess, new Security { Owner = strOwnerPassword, User = strUserPassword, Strong = iEncrypeMode != 0 });
        }

        /// <summary>Uses the passwords of PDFSetPassword; with no owner password set, a random one keeps the permissions.</summary>
        public bool SavePDFWithPermissions(string strOutputPDFFile, bool bFastWebAccess, int iEncrypeMode, bool bEnablePrint, bool bEnableHQPrint, bool bEnableModify, bool bEnableCopy, bool bEnableFillForm, bool bEnableModifyAnnotation, bool bEnableAssemblyDocument)
        {
            var permit = new[] { bEnablePrint, bEnableHQPrint, bEnableModify, bEnableCopy, bEnableModifyAnnotation, bEnableFillForm, bEnableAssemblyDocument };
            return SaveHeld(strOutputPDFFile, bFastWebAccess, new Security { Owner = security.Owner, User = security.User, Strong = iEncrypeMode != 0, Permit = permit });
        }

        public void PDFSetPassword(string strOwnerPassword, string strUserPassword)
        {
            security.Owner = strOwnerPassword;
            security.User = strUserPassword;
        }

        public void PDFSetEncryption40bit(bool bEnablePrinting, bool bEnableEditing, bool bEnableExtraction, bool bEnableModifyAnnotations)
        {
            security.Strong = false;
            security.Permit = new[] { bEnablePrinting, true, bEnableEditing, bEnableExtraction, bEnableModifyAnnotations, true, true };
        }

        public void PDFSetEncryption128bit(bool bEnablePrinting, bool bEnableHiQualityPrinting, bool bEnableEditing, bool bEnableExtraction, bool bEnableModifyAnnotations, bool bEnableFillForms, bool bEnableExtractionText, bool bEnableAssemblyDocument)
        {
            security.Strong = true;
            security.Permit = new[] { bEnablePrinting, bEnableHiQualityPrinting, bEnableEditing, bEnableExtraction, bEnableModifyAnnotations, bEnableFillForms, bEnableAssemblyDocument };
        }

        public void PDFInitAnnotation() { annotated = Held(); }

        /// <summary>Font IDs count from 1.</summary>
        public int PDFAddFont(string strFontName, bool bBold, bool bItalic)
        {
            fonts.Add(new FontChoice { Name = strFontName, Bold = bBold, Italic = bItalic });
            return fonts.Count;
        }

        FontChoice FontOf(int id) { return id >= 1 && id <= fonts.Count ? fonts[id - 1] : null; }

        bool AnnotateText(int page, int x, int y, string text, int fontID, short size, short rotation, XStringFormat format)
        {
            var f = FontOf(fontID);
            return f != null && DrawOn(annotated, page, g =>
            {
                g.RotateAtTransform(-rotation, new XPoint(x, y));
                g.DrawString(text, PdfFont(f.Name, size, f.Bold, f.Italic, f.Embed), new XSolidBrush(textColor), x, y, format);
            });
        }

        public bool PDFDrawText(int iPageNo, int iX, int iY, string strText, int iFontID, short iFontSize, short iRotation)
        {
            return AnnotateText(iPageNo, iX, iY, strText, iFontID, iFontSize, iRotation, XStringFormats.TopLeft);
        }

        public bool PDFSetTextColor(short iRed, short iGreen, short iBlue)
        {
            textColor = Rgb(iRed, iGreen, iBlue);
            return true;
        }

        public bool PDFEmbedFont(int iFontID)
        {
            var f = FontOf(iFontID);
            return f != null && (f.Embed = true);
        }

        /// <summary>Alignment 0 puts the text's left at x, 1 its centre, 2 its right.</summary>
        public bool PDFDrawTextAlign(int iPageNo, int iX, int iY, string strText, int iFontID, short iFontSize, short iAlign)
        {
            var format = new XStringFormat { Alignment = (XStringAlignment)Math.Max(0, Math.Min((int)iAlign, 2)), LineAlignment = XLineAlignment.Near };
            return AnnotateText(iPageNo, iX, iY, strText, iFontID, iFontSize, 0, format);
        }

        public bool PDFDrawRectangle(int iPageNo, int iLeft, int iTop, int iWidth, int iHeight, short iBorderWidth, short iRedColor, short iGreenColor, short iBlueColor)
        {
            var pen = new XPen(Rgb(iRedColor, iGreenColor, iBlueColor), iBorderWidth);
            return DrawOn(annotated, iPageNo, g => g.DrawRectangle(pen, iLeft, iTop, iWidth, iHeight));
        }

        public bool PDFDrawFillRectangle(int iPageNo, int iLeft, int iTop, int iWidth, int iHeight, short iBorderWidth, short iRedColor, short iGreenColor, short iBlueColor)
        {
            var c = Rgb(iRedColor, iGreenColor, iBlueColor);
            return DrawOn(annotated, iPageNo, g => g.DrawRectangle(new XPen(c, iBorderWidth), new XSolidBrush(c), iLeft, iTop, iWidth, iHeight));
        }

        public bool PDFDrawLine(int iPageNo, int iDestX1, int iDestY1, int iDestX2, int iDestY2, short iBorderWidth, short iRedColor, short iGreenColor, short iBlueColor)
        {
            var pen = new XPen(Rgb(iRedColor, iGreenColor, iBlueColor), iBorderWidth);
            return DrawOn(annotated, iPageNo, g => g.DrawLine(pen, iDestX1, iDestY1, iDestX2, iDestY2));
        }

        /// <summary>Image IDs count from 1; 0 when the file can't be read as an image.</summary>
        public int PDFAddImageFromFile(string strImageFile)
        {
            var png = Png(strImageFile);
            if (png == null) return 0;
            pdfImages.Add(png);
            return pdfImages.Count;
        }

        public bool PDFDrawImage(int iPageNo, int iImageID, int iLeft, int iTop, double iWidthScale, double iHeightScale)
        {
            var png = iImageID >= 1 && iImageID <= pdfImages.Count ? pdfImages[iImageID - 1] : null;
            return png != null && DrawOn(annotated, iPageNo, g => DrawImage(g, png, iLeft, iTop, iWidthScale, iHeightScale));
        }

        static void DrawImage(XGraphics g, byte[] png, int x, int y, double scaleX, double scaleY)
        {
            var img = XImageOf(png);
            g.DrawImage(img, x, y, img.PointWidth * scaleX, img.PointHeight * scaleY);
        }

        /// <summary>The page type is PDFsharp's PageSize number (5 is A4, 104 Letter); returns the new page's number, or -1.</summary>
        public short PDFWriterAddPage(short iPageType, bool bLandscale)
        {
            if (iPageType < 1 || !Enum.IsDefined(typeof(PageSize), (int)iPageType)) return -1;
            var page = writer.AddPage();
            page.Size = (PageSize)iPageType;
            if (bLandscale) page.Orientation = PageOrientation.Landscape;
            return (short)writer.PageCount;
        }

        public void PDFWriterClearAll() { writer = new PdfDocument(); }

        public bool PDFWriterCreatePDF(string strOutputPDFFile, string strCreator, string strAuthor, string strTitle, string strSubject, string strKeywords, string strProducer)
        {
            if (writer.PageCount == 0) return false;
            var doc = Copy(ref writer);
            var info = doc.Info;
            info.Creator = strCreator;
            info.Author = strAuthor;
            info.Title = strTitle;
            info.Subject = strSubject;
            info.Keywords = strKeywords;
            info.Elements.SetString("/Producer", strProducer);
            return Save(doc, strOutputPDFFile, false, security);
        }

        public void PDFWriterDrawEllipse(short iPageNumber, int iDstX, int iDstY, int iWidth, int iHeight, short iBorderWidth, short iRed, short iGreen, short iBlue, bool bFill)
        {
            var c = Rgb(iRed, iGreen, iBlue);
            DrawOn(writer, iPageNumber, g => g.DrawEllipse(new XPen(c, iBorderWidth), bFill ? new XSolidBrush(c) : null, iDstX, iDstY, iWidth, iHeight));
        }

        public void PDFWriterDrawLine(short iPageNumber, int iX1, int iY1, int iX2, int iY2, short iBorderWidth, short iRed, short iGreen, short iBlue)
        {
            DrawOn(writer, iPageNumber, g => g.DrawLine(new XPen(Rgb(iRed, iGreen, iBlue), iBorderWidth), iX1, iY1, iX2, iY2));
        }

        public void PDFWriterDrawRectange(short iPageNumber, int iDstX, int iDstY, int iWidth, int iHeight, short iBorderWidth, short iRed, short iGreen, short iBlue, bool bFill)
        {
            var c = Rgb(iRed, iGreen, iBlue);
            DrawOn(writer, iPageNumber, g => g.DrawRectangle(new XPen(c, iBorderWidth), bFill ? new XSolidBrush(c) : null, iDstX, iDstY, iWidth, iHeight));
        }

        public bool PDFWriterDrawImage(short iPageNumber, string strImageFile, int iX, int iY, double iScaleX, double iScaleY)
        {
            var png = Png(strImageFile);
            return png != null && DrawOn(writer, iPageNumber, g => DrawImage(g, png, iX, iY, iScaleX, iScaleY));
        }

        public void PDFWriterDrawText(short iPageNumber, string strFontName, bool bBold, bool bItalic, bool bEmbed, int iX, int iY, string strText, short iFontSize, short iTextRed, short iTextGreen, short iTextBlue)
        {
            var brush = new XSolidBrush(Rgb(iTextRed, iTextGreen, iTextBlue));
            DrawOn(writer, iPageNumber, g => g.DrawString(strText, PdfFont(strFontName, iFontSize, bBold, bItalic, bEmbed), brush, iX, iY, XStringFormats.TopLeft));
        }

        static PdfDocument OpenPdf(string file, PdfDocumentOpenMode mode = PdfDocumentOpenMode.Modify)
        {
            var bytes = ReadFile(file);
            try { return bytes == null ? null : PdfReader.Open(new MemoryStream(bytes), mode); }
            catch (Exception e) when (e is PdfSharpException || e is InvalidOperationException || e is IOException) { return null; }
        }

        static PdfDocument Modifiable(byte[] bytes)
        {
            try { return PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Modify); }
            catch (PdfSharpException) { return null; }
        }

        static bool SavePlain(PdfDocument doc, string file) { return doc != null && Save(doc, file, false, new Security()); }

        static bool DrawPages(string source, string output, short first, short last, Action<XGraphics, PdfPage> draw)
        {
            var doc = OpenPdf(source);
            if (doc == null || first < 1 || first > last || last > doc.PageCount) return false;
            for (int i = first; i <= last; i++) DrawOn(doc, i, g => draw(g, doc.Pages[i - 1]));
            return SavePlain(doc, output);
        }

        /// <summary>Pages from..to (-1: the last) of each file in turn; null for a bad file or range.</summary>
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

        public bool PDFEditGetBitmapBySize(string strPDFFile, short iPage, double iScale, string strOutputImageFile)
        {
            var page = iPage < 1 ? null : Render(strPDFFile, 72 * iScale, "-f", iPage.ToString(), "-l", iPage.ToString());
            return page?.Count == 1 && Write(page[0], strOutputImageFile, Path.GetExtension(strOutputImageFile)) == 0;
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

        public bool PDFEditRotate(string strSourceFile, string strOutputFile, short iPageNo, short iRotateAngle)
        {
            var doc = OpenPdf(strSourceFile);
            if (doc == null || iPageNo < 1 || iPageNo > doc.PageCount || iRotateAngle % 90 != 0) return false;
            var page = doc.Pages[iPageNo - 1];
            page.Rotate = ((page.Rotate + iRotateAngle) % 360 + 360) % 360;
            return SavePlain(doc, strOutputFile);
        }

        public bool PDFEditSplit(string strSourceFile, short iStartFromPageNo, string strOutputFile1, string strOutputFile2)
        {
            var doc = OpenPdf(strSourceFile, PdfDocumentOpenMode.Import);
            if (doc == null || iStartFromPageNo < 2 || iStartFromPageNo > doc.PageCount) return false;
            return SavePlain(Concat((strSourceFile, 1, iStartFromPageNo - 1)), strOutputFile1) && SavePlain(Concat((strSourceFile, iStartFromPageNo, -1)), strOutputFile2);
        }

        byte[] pdf, formOf;
        PdfDocument form;
        static readonly Type[] widgets = { typeof(PdfTextField), typeof(PdfCheckBoxField), typeof(PdfRadioButtonField), typeof(PdfComboBoxField), typeof(PdfListBoxField), typeof(PdfPushButtonField), typeof(PdfSignatureField) };

        static bool IsPdf(byte[] b) { return b.Length > 5 && Encoding.ASCII.GetString(b, 0, 5) == "%PDF-"; }

        static List<Bitmap> Render(string file, double dpi, params string[] options)
        {
            var dir = TempDir();
            var args = new[] { "-r", dpi.ToString(CultureInfo.InvariantCulture), "-png", file, Path.Combine(dir, "p") };
            var list = Run("pdftoppm", options.Concat(args).ToArray()) == null ? null : Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(f => new Bitmap(new MemoryStream(File.ReadAllBytes(f)))).ToList();
            Directory.Delete(dir, true);
            return list;
        }

        static List<Bitmap> ReadPdf(byte[] bytes)
        {
            if (!IsPdf(bytes)) return null;
            var file = Path.Combine(TempDir(), "in.pdf");
            File.WriteAllBytes(file, bytes);
            return Render(file, 72) ?? throw new ArgumentException("pdftoppm can't read the PDF");
        }

        public short PDFUnicodeLoadMultiPage(ref string strFileName, short iPage) { return LoadMultiPage(strFileName, iPage); }

        public bool PDFLoadFromByteArray(object pBuffer, short iPageNo) { return pBuffer is byte[] bytes && IsPdf(bytes) && LoadBytes(bytes, iPageNo); }

        static UglyToad.PdfPig.PdfDocument OpenPig(byte[] bytes)
        {
            try { return bytes == null ? null : UglyToad.PdfPig.PdfDocument.Open(bytes); }
            catch (Exception e) when (e is UglyToad.PdfPig.Core.PdfDocumentFormatException || e is UglyToad.PdfPig.Exceptions.PdfDocumentEncryptedException) { return null; }
        }

        static string PageText(UglyToad.PdfPig.Content.Page page, bool layout, bool streamOrder)
        {
            return streamOrder ? page.Text : layout ? ContentOrderTextExtractor.GetText(page, true) : string.Join(" ", page.GetWords().Select(w => w.Text));
        }

        static bool ExportText(byte[] bytes, string output, int first, int last, bool layout, bool streamOrder)
        {
            using (var d = OpenPig(bytes))
            {
                if (d != null && last == 0) last = d.NumberOfPages;
                if (d == null || first < 1 || first > last || last > d.NumberOfPages) return false;
                try { File.WriteAllText(output, string.Join("\f", Enumerable.Range(first, last - first + 1).Select(i => PageText(d.GetPage(i), layout, streamOrder)))); }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return false; }
                return true;
            }
        }

        public bool PDFExtractText(string strInputPDFFile, string strOutputTextFile, int iStartPage, int iEndPage, bool bKeepLayout, bool bKeepStreamOrder)
        {
            return ExportText(ReadFile(strInputPDFFile), strOutputTextFile, iStartPage, iEndPage, bKeepLayout, bKeepStreamOrder);
        }

        /// <summary>The loaded PDF's page, or all its pages for page 0; output type 1 keeps the layout, 2 the stream order.</summary>
        public bool PDFExportText(string strOutputFile, short iPage, short iOutputType)
        {
            return pdf != null && ExportText(pdf, strOutputFile, Math.Max((short)1, iPage), iPage, iOutputType == 1, iOutputType == 2);
        }

        /// <summary>The loaded PDF's top-level form field at the index (from 0); the Set calls change it in memory.</summary>
        PdfAcroField Field(short index)
        {
            if (pdf == null) return null;
            if (formOf != pdf)
            {
                formOf = pdf;
                form = Modifiable(pdf);
            }
            var fields = form?.Internals.Catalog.Elements.ContainsKey("/AcroForm") == true ? form.AcroForm.Fields : null;
            return fields != null && index >= 0 && index < fields.Count ? fields[index] : null;
        }

        public short PDFFormFieldsCount()
        {
            short n = 0;
            while (Field(n) != null) n++;
            return n;
        }

        public string PDFFormFieldsName(short index) { return Field(index)?.Name ?? ""; }

        public string PDFFormFieldsLabel(short index) { return Field(index)?.Elements.GetString("/TU") ?? ""; }

        public string PDFFormFieldsText(short index) { return (Field(index) as PdfTextField)?.Text ?? ""; }

        public short PDFFormFieldsIsCheck(short index)
        {
            var box = Field(index) as PdfCheckBoxField;
            return (short)(box == null ? -1 : box.Checked ? 1 : 0);
        }

        /// <summary>0 text, 1 check box, 2 radio button, 3 combo box, 4 list box, 5 push button, 6 signature; -1 for none.</summary>
        public short PDFFormFieldsWidgetType(short index) { return (short)Array.IndexOf(widgets, Field(index)?.GetType()); }

        static string[] Options(PdfAcroField f)
        {
            var opt = f is PdfChoiceField ? f.Elements.GetArray("/Opt") : null;
            return opt?.Elements.Select((e, i) => opt.Elements.GetString(i)).ToArray();
        }

        public short PDFFormFieldsCboListBoxIndex(short index)
        {
            var f = Field(index);
            var options = Options(f);
            return (short)(options == null ? -1 : Array.IndexOf(options, f.Elements.GetString("/V")));
        }

        public bool PDFFormFieldsSetText(short index, string strText)
        {
            var f = Field(index) as PdfTextField;
            if (f == null || f.ReadOnly) return false;
            f.Text = strText;
            return true;
        }

        public bool PDFFormFieldsSetChecked(short index, short iChecked)
        {
            var f = Field(index) as PdfCheckBoxField;
            if (f == null || f.ReadOnly) return false;
            f.Checked = iChecked != 0;
            return true;
        }

        public bool PDFFormFieldsSetCboListBoxIndex(short index, short iSelCboListIndex)
        {
            var f = Field(index);
            var options = f == null || f.ReadOnly ? null : Options(f);
            if (options == null || iSelCboListIndex < 0 || iSelCboListIndex >= options.Length) return false;
            f.Elements.SetString("/V", options[iSelCboListIndex]);
            return true;
        }

        public void PDFFormFieldsUpdate(string strOutputPDFFile, short iOutputPageNo)
        {
            if (Field(0) == null) return;
            form.AcroForm.Elements.SetBoolean("/NeedAppearances", true);
            if (SavePlain(Copy(ref form), strOutputPDFFile)) LoadMultiPage(strOutputPDFFile, iOutputPageNo);
        }
    }
}
