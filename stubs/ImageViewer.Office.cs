// Stand-in viewer control: Word and PowerPoint files through the Open XML SDK, rewritten after each call.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Security;
    using System.Text;
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Packaging;

    public partial class ImageViewer
    {
        const string Oxml = "http://schemas.openxmlformats.org/";
        const string Ns = $"xmlns:a='{Oxml}drawingml/2006/main' xmlns:r='{Oxml}officeDocument/2006/relationships' ";
        const string SlideNs = Ns + $"xmlns:p='{Oxml}presentationml/2006/main'";
        const string Rect = "<a:prstGeom prst='rect'><a:avLst/></a:prstGeom>";

        class DocxItem { public int Page, Row, Col; public string Xml; }

        class Slide { public List<string> Shapes = new List<string>(); public List<byte[]> Images = new List<byte[]>(); public string Background; public int Delay; }

        string docxFile, pptxFile;
        List<DocxItem> docxItems;
        List<byte[]> docxImages;
        List<Slide> slides;

        static string Hex(short r, short g, short b) { return ((r & 255) << 16 | (g & 255) << 8 | b & 255).ToString("X6"); }

        static void Feed(OpenXmlPart part, string xml) { part.FeedData(new MemoryStream(Encoding.UTF8.GetBytes(xml))); }

        /// <summary>The image as PNG bytes and its size in EMU at its resolution, no wider than six inches.</summary>
        static (byte[] Png, long Cx, long Cy) Picture(Image img)
        {
            double cx = 914400.0 * img.Width / Dpi(img.HorizontalResolution), fit = Math.Min(1, 5486400 / cx);
            return (Png(img), (long)(cx * fit), (long)(fit * 914400 * img.Height / Dpi(img.VerticalResolution)));
        }

        static bool Package(Func<OpenXmlPackage> create, Action<OpenXmlPackage> fill)
        {
            try
            {
                using (var package = create()) fill(package);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return false; }
        }

        static bool WriteDocx(string file, IEnumerable<DocxItem> items, List<byte[]> images)
        {
            var body = new StringBuilder();
            DocxItem last = null;
            foreach (var it in items.OrderBy(i => i.Page).ThenBy(i => i.Row).ThenBy(i => i.Col))
            {
                body.Append(last == null ? "<w:p>" : last.Page != it.Page ? "</w:p><w:p><w:r><w:br w:type='page'/></w:r>" : last.Row != it.Row ? "</w:p><w:p>" : "").Append(it.Xml);
                last = it;
            }
            return Package(() => WordprocessingDocument.Create(file, WordprocessingDocumentType.Document), doc =>
            {
                var main = ((WordprocessingDocument)doc).AddMainDocumentPart();
                for (int i = 0; i < images.Count; i++) main.AddImagePart(ImagePartType.Png, "img" + i).FeedData(new MemoryStream(images[i]));
                Feed(main, $"<w:document {Ns}xmlns:w='{Oxml}wordprocessingml/2006/main' xmlns:wp='{Oxml}drawingml/2006/wordprocessingDrawing' "
                    + $"xmlns:pic='{Oxml}drawingml/2006/picture'><w:body>{body}{(last == null ? "" : "</w:p>")}</w:body></w:document>");
            });
        }

        static string DocxDrawing(int i, (byte[] Png, long Cx, long Cy) pic)
        {
            var ext = $"cx='{pic.Cx}' cy='{pic.Cy}'";
            return $"<w:r><w:drawing><wp:inline><wp:extent {ext}/><wp:docPr id='{i + 1}' name='Picture'/><a:graphic><a:graphicData uri='{Oxml}drawingml/2006/picture'><pic:pic><pic:nvPicPr>"
                + $"<pic:cNvPr id='{i + 1}' name='Picture'/><pic:cNvPicPr/></pic:nvPicPr><pic:blipFill><a:blip r:embed='img{i}'/><a:stretch><a:fillRect/></a:stretch></pic:blipFill><pic:spPr><a:xfrm><a:off x='0' y='0'/>"
                + $"<a:ext {ext}/></a:xfrm>{Rect}</pic:spPr></pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing></w:r>";
        }

        public bool DocxCreateFile(string strDocxFile)
        {
            docxItems = new List<DocxItem>();
            docxImages = new List<byte[]>();
            docxFile = WriteDocx(strDocxFile, docxItems, docxImages) ? strDocxFile : null;
            return docxFile != null;
        }

        /// <summary>Pages count from 1, rows and columns from 0; each row is a paragraph.</summary>
        public bool DocxAddChar(short iPageNo, string strChar, int iCol, int iRow, string strFontName, short iFontSize, short iBgColorR, short iBgColorG, short iBgColorB, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline)
        {
            if (docxFile == null || iPageNo < 1 || iRow < 0 || iCol < 0) return false;
            var font = SecurityElement.Escape(strFontName);
            var style = $"<w:rFonts w:ascii='{font}' w:hAnsi='{font}'/>{(bBold ? "<w:b/>" : "")}{(bItalic ? "<w:i/>" : "")}<w:color w:val='{Hex(iFgColorR, iFgColorG, iFgColorB)}'/><w:sz w:val='{iFontSize * 2}'/>"
                + $"{(bUnderline ? "<w:u w:val='single'/>" : "")}<w:shd w:val='clear' w:color='auto' w:fill='{Hex(iBgColorR, iBgColorG, iBgColorB)}'/>";
            docxItems.Add(new DocxItem { Page = iPageNo, Row = iRow, Col = iCol, Xml = $"<w:r><w:rPr>{style}</w:rPr><w:t xml:space='preserve'>{SecurityElement.Escape(strChar)}</w:t></w:r>" });
            return WriteDocx(docxFile, docxItems, docxImages);
        }

        public bool DocxAddImage(string strImageFile)
        {
            var img = ImageFile(strImageFile);
            if (docxFile == null || img == null) return false;
            var pic = Picture(img);
            docxItems.Add(new DocxItem { Page = docxItems.Select(i => i.Page).DefaultIfEmpty(1).Max(), Row = int.MaxValue, Xml = DocxDrawing(docxImages.Count, pic) });
            docxImages.Add(pic.Png);
            return WriteDocx(docxFile, docxItems, docxImages);
        }

        static bool ImagesToDocx(Func<byte[], List<Bitmap>> read, string source, string output)
        {
            var bytes = ReadFile(source);
            try
            {
                var pics = bytes == null ? null : read(bytes)?.Select(Picture).ToList();
                return pics?.Count > 0 && WriteDocx(output, pics.Select((p, i) => new DocxItem { Page = i, Xml = DocxDrawing(i, p) }), pics.Select(p => p.Png).ToList());
            }
            catch (ArgumentException) { return false; }
        }

        public bool TIFF2Docx(string strSourceFile, string strOutputDocxFile) { return ImagesToDocx(ReadPages, strSourceFile, strOutputDocxFile); }

        public bool DocxTIFF2Docx(string strSourceImage, string strOutputDocx) { return TIFF2Docx(strSourceImage, strOutputDocx); }

        public bool DocxPDF2Docx(string strSourceImage, string strOutputDocx) { return ImagesToDocx(ReadPdf, strSourceImage, strOutputDocx); }

        static bool WritePptx(string file, List<Slide> list)
        {
            var tree = "<p:nvGrpSpPr><p:cNvPr id='1' name=''/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr/>";
            var fill = "<a:solidFill><a:schemeClr val='phClr'/></a:solidFill>";
            var fonts = "<a:latin typeface='DejaVu Sans'/><a:ea typeface=''/><a:cs typeface=''/>";
            var colours = new[] { "dk1", "lt1", "dk2", "lt2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink" };
            Func<string, string> three = x => x + x + x;
            return Package(() => PresentationDocument.Create(file, PresentationDocumentType.Presentation), doc =>
            {
                var pres = ((PresentationDocument)doc).AddPresentationPart();
                var master = pres.AddNewPart<SlideMasterPart>();
                var layout = master.AddNewPart<SlideLayoutPart>();
                layout.AddPart(master);
                pres.AddPart(master.AddNewPart<ThemePart>());
                Feed(master.ThemePart, $"<a:theme {Ns}name='Plain'><a:themeElements><a:clrScheme name='Plain'>{string.Concat(colours.Select((c, i) => $"<a:{c}><a:srgbClr val='{(i % 2 == 0 ? "000000" : "FFFFFF")}'/></a:{c}>"))}</a:clrScheme>"
                    + $"<a:fontScheme name='Plain'><a:majorFont>{fonts}</a:majorFont><a:minorFont>{fonts}</a:minorFont></a:fontScheme><a:fmtScheme name='Plain'><a:fillStyleLst>{three(fill)}</a:fillStyleLst>"
                    + $"<a:lnStyleLst>{three("<a:ln>" + fill + "</a:ln>")}</a:lnStyleLst><a:effectStyleLst>{three("<a:effectStyle><a:effectLst/></a:effectStyle>")}</a:effectStyleLst><a:bgFillStyleLst>{three(fill)}</a:bgFillStyleLst></a:fmtScheme></a:themeElements></a:theme>");
                Feed(layout, $"<p:sldLayout {SlideNs}><p:cSld><p:spTree>{tree}</p:spTree></p:cSld></p:sldLayout>");
                Feed(master, $"<p:sldMaster {SlideNs}><p:cSld><p:spTree>{tree}</p:spTree></p:cSld><p:clrMap bg1='lt1' tx1='dk1' bg2='lt2' tx2='dk2' {string.Concat(colours.Skip(4).Select(c => $"{c}='{c}' "))}/>"
                    + $"<p:sldLayoutIdLst><p:sldLayoutId id='2147483649' r:id='{master.GetIdOfPart(layout)}'/></p:sldLayoutIdLst></p:sldMaster>");
                var ids = new StringBuilder();
                foreach (var s in list)
                {
                    var part = pres.AddNewPart<SlidePart>();
                    part.AddPart(layout);
                    for (int i = 0; i < s.Images.Count; i++) part.AddImagePart(ImagePartType.Png, "img" + i).FeedData(new MemoryStream(s.Images[i]));
                    var bg = s.Background == null ? "" : $"<p:bg><p:bgPr><a:solidFill><a:srgbClr val='{s.Background}'/></a:solidFill><a:effectLst/></p:bgPr></p:bg>";
                    Feed(part, $"<p:sld {SlideNs}><p:cSld>{bg}<p:spTree>{tree}{string.Concat(s.Shapes)}</p:spTree></p:cSld>{(s.Delay > 0 ? $"<p:transition advTm='{s.Delay * 1000}'/>" : "")}</p:sld>");
                    ids.Append($"<p:sldId id='{256 + list.IndexOf(s)}' r:id='{pres.GetIdOfPart(part)}'/>");
                }
                Feed(pres, $"<p:presentation {SlideNs}><p:sldMasterIdLst><p:sldMasterId id='2147483648' r:id='{pres.GetIdOfPart(master)}'/></p:sldMasterIdLst>"
                    + $"{(ids.Length > 0 ? $"<p:sldIdLst>{ids}</p:sldIdLst>" : "")}<p:sldSz cx='9144000' cy='6858000'/><p:notesSz cx='6858000' cy='9144000'/></p:presentation>");
            });
        }

        public bool PPTXCreate(string strOutputPPTXFile)
        {
            slides = new List<Slide>();
            pptxFile = WritePptx(strOutputPPTXFile, slides) ? strOutputPPTXFile : null;
            return pptxFile != null;
        }

        public void PPTXReset() { PPTXCreate(pptxFile); }

        bool OnSlide(short number, Action<Slide> change)
        {
            if (pptxFile == null || number < 1 || number > slides.Count + 1) return false;
            if (number > slides.Count) slides.Add(new Slide());
            change(slides[number - 1]);
            return WritePptx(pptxFile, slides);
        }

        static string Box(long x, long y, long cx, long cy) { return $"<p:spPr><a:xfrm><a:off x='{x}' y='{y}'/><a:ext cx='{cx}' cy='{cy}'/></a:xfrm>{Rect}</p:spPr>"; }

        /// <summary>A text box of paragraphs at a cell of the slide's half-inch grid (column, row from 0), a bullet before each when asked.</summary>
        bool AddText(short slide, IEnumerable<string> paragraphs, bool bullets, int col, int row, string font, short size, short r, short g, short b, bool bold, bool italic, bool underline)
        {
            var run = $"<a:rPr lang='en-US' sz='{size * 100}' b='{(bold ? 1 : 0)}' i='{(italic ? 1 : 0)}' u='{(underline ? "sng" : "none")}'><a:solidFill><a:srgbClr val='{Hex(r, g, b)}'/></a:solidFill><a:latin typeface='{SecurityElement.Escape(font)}'/></a:rPr>";
            var text = string.Concat(paragraphs.Select(p => $"<a:p>{(bullets ? "<a:pPr marL='342900' indent='-342900'><a:buChar char='•'/></a:pPr>" : "")}<a:r>{run}<a:t>{SecurityElement.Escape(p)}</a:t></a:r></a:p>"));
            return col >= 0 && row >= 0 && OnSlide(slide, s => s.Shapes.Add($"<p:sp><p:nvSpPr><p:cNvPr id='{s.Shapes.Count + 2}' name='Text'/><p:cNvSpPr txBox='1'/><p:nvPr/></p:nvSpPr>{Box(col * 457200, row * 457200, 9144000 - col * 457200, 457200)}"
                + $"<p:txBody><a:bodyPr wrap='none'><a:spAutoFit/></a:bodyPr><a:lstStyle/>{text}</p:txBody></p:sp>"));
        }

        public bool PPTXAddTitle(short iSlideNo, string strText, string strFontName, short iFontSize, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline)
        {
            return AddText(iSlideNo, new[] { strText }, false, 1, 0, strFontName, iFontSize, iFgColorR, iFgColorG, iFgColorB, bBold, bItalic, bUnderline);
        }

        public bool PPTXAddText(short iSlideNo, string strText, short iCol, short iRow, string strFontName, short iFontSize, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline)
        {
            return AddText(iSlideNo, new[] { strText }, false, iCol, iRow, strFontName, iFontSize, iFgColorR, iFgColorG, iFgColorB, bBold, bItalic, bUnderline);
        }

        public void PPTXAddBulletList(short iSlideNo, string strTextListDelimitComma, short iStartRow, string strFontName, short iFontSize, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline)
        {
            AddText(iSlideNo, strTextListDelimitComma.Split(',').Select(t => t.Trim()), true, 1, iStartRow, strFontName, iFontSize, iFgColorR, iFgColorG, iFgColorB, bBold, bItalic, bUnderline);
        }

        public bool PPTXAddImage(short iSlideNo, string strSourceImage)
        {
            var img = ImageFile(strSourceImage);
            var pic = img == null ? default : Picture(img);
            return img != null && OnSlide(iSlideNo, s =>
            {
                s.Shapes.Add($"<p:pic><p:nvPicPr><p:cNvPr id='{s.Shapes.Count + 2}' name='Picture'/><p:cNvPicPr/><p:nvPr/></p:nvPicPr><p:blipFill><a:blip r:embed='img{s.Images.Count}'/><a:stretch><a:fillRect/></a:stretch></p:blipFill>"
                    + $"{Box((9144000 - pic.Cx) / 2, (6858000 - pic.Cy) / 2, pic.Cx, pic.Cy)}</p:pic>");
                s.Images.Add(pic.Png);
            });
        }

        public void PPTXSetBgColor(short iSlideNo, short iBgColorR, short iBgColorG, short iBgColorB) { OnSlide(iSlideNo, s => s.Background = Hex(iBgColorR, iBgColorG, iBgColorB)); }

        public void PPTXSetSlideDelay(short iSlideNo, short iWaitSecond) { OnSlide(iSlideNo, s => s.Delay = iWaitSecond); }
    }
}
