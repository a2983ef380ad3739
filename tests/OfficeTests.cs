/*
 * Builds Word and PowerPoint files through the viewer and checks them with the Open XML SDK, both
 * for content and against its schema validator.
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using Xunit;

public class OfficeTests
{
    static string File(string name) { return Path.Combine(Viewer.Dir, name); }

    static void Valid(OpenXmlPackage package)
    {
        // Disposes the package once it is validated; on failure each error description is listed.
        using (package) Assert.Empty(new OpenXmlValidator().Validate(package).Select(e => e.Description));
    }

    [Fact]
    public void DocxIsBuiltFromTextImagesTiffAndPdf()
    {
        var v = Viewer.New();
        // Adding an image before DocxCreateFile has made a file fails.
        Assert.False(v.DocxAddImage(Viewer.File("docx.png")));
        Assert.True(v.DocxCreateFile(File("text.docx")));
        Assert.True(v.DocxAddChar(1, "there", 0, 1, "Arial", 12, 255, 255, 255, 0, 0, 0, false, true, false));
        // The third argument orders the text: Hello, added second with 0, comes before there, and
        // the image adds a third paragraph with no text.
        Assert.True(v.DocxAddChar(1, "Hello", 0, 0, "Arial", 14, 255, 255, 0, 255, 0, 0, true, false, true));
        Assert.True(v.DocxAddImage(Viewer.File("docx.png")));
        using (var doc = WordprocessingDocument.Open(File("text.docx"), false))
        {
            Assert.Equal(new[] { "Hello", "there", "" }, doc.MainDocumentPart.Document.Body.ChildElements.Select(p => p.InnerText));
            // Hello's arguments appear as shading FFFF00 and colour FF0000, and size 14 as 28,
            // since w:sz counts half-points.
            Assert.Contains("<w:b /><w:color w:val=\"FF0000\" /><w:sz w:val=\"28\" /><w:u w:val=\"single\" /><w:shd w:val=\"clear\" w:color=\"auto\" w:fill=\"FFFF00\" />", doc.MainDocumentPart.Document.OuterXml);
            Assert.Single(doc.MainDocumentPart.ImageParts);
        }
        Valid(WordprocessingDocument.Open(File("text.docx"), false));
        Assert.True(v.TIFF2Docx(Viewer.Tiff("docx.tif", 30, 40, 50), File("tiff.docx")));
        Assert.Equal(0, v.Image2PDF(Viewer.Tiff("docx2.tif", 30, 40), File("docx.pdf")));
        Assert.True(v.DocxPDF2Docx(File("docx.pdf"), File("pdf.docx")));
        Assert.False(v.DocxTIFF2Docx(File("none.tif"), File("none.docx")));
        // The image part counts follow the number of values passed to Viewer.Tiff: three, then
        // two.
        using (var doc = WordprocessingDocument.Open(File("tiff.docx"), false)) Assert.Equal(3, doc.MainDocumentPart.ImageParts.Count());
        using (var doc = WordprocessingDocument.Open(File("pdf.docx"), false)) Assert.Equal(2, doc.MainDocumentPart.ImageParts.Count());
    }

    [Fact]
    public void PptxSlidesHoldTitleTextBulletsImageBackgroundAndDelay()
    {
        var v = Viewer.New();
        var file = File("show.pptx");
        Assert.True(v.PPTXCreate(file));
        Assert.True(v.PPTXAddTitle(1, "Title & more", "Arial", 32, 0, 0, 128, true, false, false));
        Assert.True(v.PPTXAddText(1, "Body", 2, 3, "Arial", 18, 0, 0, 0, false, true, true));
        v.PPTXAddBulletList(2, "one, two,three", 1, "Arial", 20, 0, 0, 0, false, false, false);
        Assert.True(v.PPTXAddImage(2, Viewer.File("pptx.png")));
        Assert.False(v.PPTXAddImage(2, File("none.png")));
        // Slide 4 is refused; the file ends with just the 2 slides that were written to.
        Assert.False(v.PPTXAddText(4, "x", 0, 0, "Arial", 18, 0, 0, 0, false, false, false));
        v.PPTXSetBgColor(2, 0, 128, 0);
        v.PPTXSetSlideDelay(1, 5);
        using (var doc = PresentationDocument.Open(file, false))
        {
            var parts = doc.PresentationPart.SlideParts.Select(p => p.Slide.OuterXml).ToList();
            Assert.Equal(2, parts.Count);
            var first = parts.Single(s => s.Contains("Title &amp; more"));
            // The 5-second delay is stored in milliseconds as advTm 5000, and slide 2's background
            // 0, 128, 0 as 008000.
            Assert.Contains("advTm=\"5000\"", first);
            var second = parts.Single(s => s.Contains("two"));
            Assert.Contains("<a:srgbClr val=\"008000\" />", second);
            // The comma-separated list becomes separate bullets marked •.
            Assert.Contains("<a:buChar char=\"•\" />", second);
        }
        Valid(PresentationDocument.Open(file, false));
        v.PPTXReset();
        // PPTXReset leaves the saved file with no slides.
        using (var doc = PresentationDocument.Open(file, false)) Assert.Empty(doc.PresentationPart.SlideParts);
    }
}
