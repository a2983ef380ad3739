// Stand-in for the native image viewer control, which cannot be had here: writing PDF files with
// PDFsharp, from an image file, from the held pages with the annotations drawn on them, and from the
// pages the PDF writer builds, with the passwords and permissions the caller set. Fonts come from
// Debian's DejaVu files.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using PdfSharp;
    using PdfSharp.Drawing;
    using PdfSharp.Fonts;
    using PdfSharp.Pdf;
    using PdfSharp.Pdf.IO;

    public partial class ImageViewer
    {
        /// <summary>Passwords, key length and the permissions PDFsharp sets, in the 128-bit list's order; it has no
        /// separate bit for extracting text for accessibility.</summary>
        class Security
        {
            public string Owner, User;
            public bool Strong = true;
            public bool[] Permit = Enumerable.Repeat(true, 7).ToArray();

            /// <summary>Returns the owner password used.</summary>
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

        /// <summary>Maps the family names callers pass to Debian's DejaVu faces.</summary>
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
        List<Tuple<int, Action<XGraphics>>> annotations, writerDrawings = new List<Tuple<int, Action<XGraphics>>>();
        readonly List<FontChoice> fonts = new List<FontChoice>();
        readonly List<byte[]> pdfImages = new List<byte[]>();
        readonly List<Tuple<PageSize, bool>> writerPages = new List<Tuple<PageSize, bool>>();
        XColor textColor = XColors.Black;

        static ImageViewer() { GlobalFontSettings.FontResolver = new DejaVu(); }

        static XFont PdfFont(string name, double size, bool bold, bool italic, bool embed)
        {
            var style = (bold ? XFontStyleEx.Bold : 0) | (italic ? XFontStyleEx.Italic : 0);
            return new XFont(name, size, style, new XPdfFontOptions(embed ? PdfFontEmbedding.EmbedCompleteFontFile : PdfFontEmbedding.TryComputeSubset));
        }

        static XColor Rgb(short r, short g, short b) { return XColor.FromArgb(r, g, b); }

        /// <summary>An image file as PNG bytes, which PDFsharp reads whatever the file's format; null when it can't be read.</summary>
        static byte[] Png(string file)
        {
            var bytes = ReadFile(file);
            if (bytes == null) return null;
            try { return Png(ReadPages(bytes)[0]); }
            catch (ArgumentException) { return null; }
        }

        static byte[] Png(Image img)
        {
            var ms = new MemoryStream();
            img.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }

        static XImage XImageOf(byte[] png) { return XImage.FromStream(new MemoryStream(png)); }

        /// <summary>A document of one page per image, each page the image's size at its resolution.</summary>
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

        static void Draw(PdfDocument doc, List<Tuple<int, Action<XGraphics>>> drawings)
        {
            foreach (var d in drawings ?? Enumerable.Empty<Tuple<int, Action<XGraphics>>>())
                using (var g = XGraphics.FromPdfPage(doc.Pages[d.Item1 - 1])) d.Item2(g);
        }

        /// <summary>Saves with the security given, then linearised by qpdf for fast web access when asked.</summary>
        static bool Save(PdfDocument doc, string file, bool fastWeb, Security sec)
        {
            string owner;
            try
            {
                owner = sec.Apply(doc);
                doc.Save(file);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException || e is ArgumentException) { return false; }
            var tmp = file + ".linear";
            if (!fastWeb || Run("qpdf", "--password=" + owner, "--linearize", file, tmp) != null && Replace(tmp, file)) return true;
            return false;
        }

        static bool Replace(string from, string to)
        {
            File.Delete(to);
            File.Move(from, to);
            return true;
        }

        public short Image2PDF(string strSourceFile, string strPDFFile)
        {
            var bytes = ReadFile(strSourceFile);
            try { return (short)(bytes != null && Save(FromImages(ReadPages(bytes)), strPDFFile, false, security) ? 0 : -1); }
            catch (ArgumentException) { return -1; }
        }

        /// <summary>Writes the loaded PDF, or the held pages as images, with the annotations drawn since PDFInitAnnotation.</summary>
        public bool SavePDF(string strOutputPDFFile, bool bFastWebAccess) { return SaveHeld(strOutputPDFFile, bFastWebAccess, security); }

        bool SaveHeld(string file, bool fastWeb, Security sec)
        {
            if (Current == null) return false;
            var doc = pdf != null ? PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Modify) : FromImages(pages);
            Draw(doc, annotations);
            annotations = null;
            return Save(doc, file, fastWeb, sec);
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

        /// <summary>Starts annotating the held document; SavePDF draws the annotations and ends it.</summary>
        public void PDFInitAnnotation() { annotations = new List<Tuple<int, Action<XGraphics>>>(); }

        /// <summary>Positions are in points from the page's top left.</summary>
        bool Annotate(int page, Action<XGraphics> draw)
        {
            if (annotations == null || page < 1 || page > pages.Count) return false;
            annotations.Add(Tuple.Create(page, draw));
            return true;
        }

        /// <summary>Font IDs count from 1.</summary>
        public int PDFAddFont(string strFontName, bool bBold, bool bItalic)
        {
            fonts.Add(new FontChoice { Name = strFontName, Bold = bBold, Italic = bItalic });
            return fonts.Count;
        }

        FontChoice FontOf(int id) { return id >= 1 && id <= fonts.Count ? fonts[id - 1] : null; }

        public bool PDFDrawText(int iPageNo, int iX, int iY, string strText, int iFontID, short iFontSize, short iRotation)
        {
            var f = FontOf(iFontID);
            var brush = new XSolidBrush(textColor);
            return f != null && Annotate(iPageNo, g =>
            {
                g.RotateAtTransform(-iRotation, new XPoint(iX, iY));
                g.DrawString(strText, PdfFont(f.Name, iFontSize, f.Bold, f.Italic, f.Embed), brush, iX, iY, XStringFormats.TopLeft);
            });
        }

        public bool PDFSetTextColor(short iRed, short iGreen, short iBlue)
        {
            textColor = Rgb(iRed, iGreen, iBlue);
            return true;
        }

        /// <summary>Embeds the whole font file rather than the subset of the glyphs used.</summary>
        public bool PDFEmbedFont(int iFontID)
        {
            var f = FontOf(iFontID);
            return f != null && (f.Embed = true);
        }

        /// <summary>Alignment 0 puts the text's left at x, 1 its centre, 2 its right.</summary>
        public bool PDFDrawTextAlign(int iPageNo, int iX, int iY, string strText, int iFontID, short iFontSize, short iAlign)
        {
            var f = FontOf(iFontID);
            var brush = new XSolidBrush(textColor);
            var format = new XStringFormat { Alignment = (XStringAlignment)Math.Max((short)0, Math.Min(iAlign, (short)2)), LineAlignment = XLineAlignment.Near };
            return f != null && Annotate(iPageNo, g => g.DrawString(strText, PdfFont(f.Name, iFontSize, f.Bold, f.Italic, f.Embed), brush, iX, iY, format));
        }

        public bool PDFDrawRectangle(int iPageNo, int iLeft, int iTop, int iWidth, int iHeight, short iBorderWidth, short iRedColor, short iGreenColor, short iBlueColor)
        {
            var pen = new XPen(Rgb(iRedColor, iGreenColor, iBlueColor), iBorderWidth);
            return Annotate(iPageNo, g => g.DrawRectangle(pen, iLeft, iTop, iWidth, iHeight));
        }

        public bool PDFDrawFillRectangle(int iPageNo, int iLeft, int iTop, int iWidth, int iHeight, short iBorderWidth, short iRedColor, short iGreenColor, short iBlueColor)
        {
            var c = Rgb(iRedColor, iGreenColor, iBlueColor);
            return Annotate(iPageNo, g => g.DrawRectangle(new XPen(c, iBorderWidth), new XSolidBrush(c), iLeft, iTop, iWidth, iHeight));
        }

        public bool PDFDrawLine(int iPageNo, int iDestX1, int iDestY1, int iDestX2, int iDestY2, short iBorderWidth, short iRedColor, short iGreenColor, short iBlueColor)
        {
            var pen = new XPen(Rgb(iRedColor, iGreenColor, iBlueColor), iBorderWidth);
            return Annotate(iPageNo, g => g.DrawLine(pen, iDestX1, iDestY1, iDestX2, iDestY2));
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
            return png != null && Annotate(iPageNo, g => DrawImage(g, png, iLeft, iTop, iWidthScale, iHeightScale));
        }

        static void DrawImage(XGraphics g, byte[] png, int x, int y, double scaleX, double scaleY)
        {
            var img = XImageOf(png);
            g.DrawImage(img, x, y, img.PointWidth * scaleX, img.PointHeight * scaleY);
        }

        /// <summary>The page type is PDFsharp's PageSize number (5 is A4, 23 Letter); returns the new page's number, or -1.</summary>
        public short PDFWriterAddPage(short iPageType, bool bLandscale)
        {
            if (iPageType < 1 || !Enum.IsDefined(typeof(PageSize), (int)iPageType)) return -1;
            writerPages.Add(Tuple.Create((PageSize)iPageType, bLandscale));
            return (short)writerPages.Count;
        }

        public void PDFWriterClearAll()
        {
            writerPages.Clear();
            writerDrawings.Clear();
        }

        public bool PDFWriterCreatePDF(string strOutputPDFFile, string strCreator, string strAuthor, string strTitle, string strSubject, string strKeywords, string strProducer)
        {
            if (writerPages.Count == 0) return false;
            var doc = new PdfDocument();
            foreach (var p in writerPages)
            {
                var page = doc.AddPage();
                page.Size = p.Item1;
                if (p.Item2) page.Orientation = PageOrientation.Landscape;
            }
            Draw(doc, writerDrawings);
            doc.Info.Creator = strCreator;
            doc.Info.Author = strAuthor;
            doc.Info.Title = strTitle;
            doc.Info.Subject = strSubject;
            doc.Info.Keywords = strKeywords;
            doc.Info.Elements.SetString("/Producer", strProducer);
            return Save(doc, strOutputPDFFile, false, security);
        }

        bool WriterDraw(short page, Action<XGraphics> draw)
        {
            if (page < 1 || page > writerPages.Count) return false;
            writerDrawings.Add(Tuple.Create((int)page, draw));
            return true;
        }

        public void PDFWriterDrawEllipse(short iPageNumber, int iDstX, int iDstY, int iWidth, int iHeight, short iBorderWidth, short iRed, short iGreen, short iBlue, bool bFill)
        {
            var c = Rgb(iRed, iGreen, iBlue);
            WriterDraw(iPageNumber, g => g.DrawEllipse(new XPen(c, iBorderWidth), bFill ? new XSolidBrush(c) : null, iDstX, iDstY, iWidth, iHeight));
        }

        public void PDFWriterDrawLine(short iPageNumber, int iX1, int iY1, int iX2, int iY2, short iBorderWidth, short iRed, short iGreen, short iBlue)
        {
            WriterDraw(iPageNumber, g => g.DrawLine(new XPen(Rgb(iRed, iGreen, iBlue), iBorderWidth), iX1, iY1, iX2, iY2));
        }

        public void PDFWriterDrawRectange(short iPageNumber, int iDstX, int iDstY, int iWidth, int iHeight, short iBorderWidth, short iRed, short iGreen, short iBlue, bool bFill)
        {
            var c = Rgb(iRed, iGreen, iBlue);
            WriterDraw(iPageNumber, g => g.DrawRectangle(new XPen(c, iBorderWidth), bFill ? new XSolidBrush(c) : null, iDstX, iDstY, iWidth, iHeight));
        }

        public bool PDFWriterDrawImage(short iPageNumber, string strImageFile, int iX, int iY, double iScaleX, double iScaleY)
        {
            var png = Png(strImageFile);
            return png != null && WriterDraw(iPageNumber, g => DrawImage(g, png, iX, iY, iScaleX, iScaleY));
        }

        public void PDFWriterDrawText(short iPageNumber, string strFontName, bool bBold, bool bItalic, bool bEmbed, int iX, int iY, string strText, short iFontSize, short iTextRed, short iTextGreen, short iTextBlue)
        {
            var brush = new XSolidBrush(Rgb(iTextRed, iTextGreen, iTextBlue));
            WriterDraw(iPageNumber, g => g.DrawString(strText, PdfFont(strFontName, iFontSize, bBold, bItalic, bEmbed), brush, iX, iY, XStringFormats.TopLeft));
        }
    }
}
