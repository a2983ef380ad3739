/*
 * Checks the viewer's PDF output by writing files and inspecting them with the external pdfinfo,
 * qpdf, pdftotext and pdffonts programs through Viewer.Output. Each test drives one viewer in
 * order. The tests cover converting an image to PDF and saving with a password, password and
 * permission settings that later saves pick up, annotation drawing on a loaded PDF that must be
 * initialised first, and the page-by-page writer, which keeps its pages until cleared. Files go to
 * the shared temporary directory and are overwritten on each run.
 */
using System.IO;
using Xunit;

public class PdfWriteTests
{
    /// <summary>
    /// Joins a file name onto the shared test directory; names with no matching file, such as
    /// none.png, serve as missing inputs.
    /// </summary>
    static string Pdf(string name) { return Path.Combine(Viewer.Dir, name); }

    [Fact]
    public void ImagesAreWrittenAsPdfWithAndWithoutPassword()
    {
        var v = Viewer.New();
        // The default 80 x 60 pixel marked image becomes a page of 80 x 60 points; 0 is success
        // and -1, below, a missing source.
        Assert.Equal(0, v.Image2PDF(Viewer.File("topdf.png"), Pdf("one.pdf")));
        Assert.Contains("Page size:       80 x 60 pts", Viewer.Output("pdfinfo", Pdf("one.pdf")));
        Assert.Equal(-1, v.Image2PDF(Pdf("none.png"), Pdf("one.pdf")));
        Assert.Equal(0, v.LoadMultiPage(Viewer.Tiff("topdf.tif", 30, 40), 1));
        var locked = Pdf("locked.pdf");
        Assert.True(v.SavePDFWithPassword(locked, true, 1, "owner", "user"));
        // Without the user password pdfinfo exits with an error, so Output returns null.
        Assert.Null(Viewer.Output("pdfinfo", locked));
        // Both pages of the loaded TIFF are written, so the saved PDF reports 2 pages.
        Assert.Matches("Pages: +2\n(.|\n)*Optimized: +yes", Viewer.Output("pdfinfo", "-upw user " + locked));
    }

    [Fact]
    public void HeldPasswordAndPermissionsReachTheLaterWriters()
    {
        var v = Viewer.Loaded();
        v.PDFSetPassword("owner", "");
        v.PDFSetEncryption40bit(false, true, true, true);
        var file = Pdf("noprint.pdf");
        Assert.True(v.SavePDF(file, false));
        // The settings from PDFSetPassword and PDFSetEncryption40bit are held on the viewer and
        // used by the plain SavePDF, which qpdf reports as revision 2 encryption.
        Assert.Matches("R = 2(.|\n)*print low resolution: not allowed", Viewer.Output("qpdf", "--show-encryption " + file));
        Assert.True(v.SavePDFWithPermissions(file, false, 1, true, true, false, true, true, true, true));
        // The owner password held from the earlier call still opens this file, now at revision 3.
        Assert.Matches("R = 3(.|\n)*print high resolution: allowed(.|\n)*modify other: not allowed", Viewer.Output("qpdf", "--show-encryption --password=owner " + file));
        Assert.Equal(0, v.LoadMultiPage(file, 1));
        Assert.Equal(0, v.PDFFormFieldsCount());
    }

    [Fact]
    public void PdfIsAnnotatedWithTextShapesAndImage()
    {
        var v = Viewer.New();
        Assert.Equal(0, v.Image2PDF(Viewer.Tiff("plain.tif", 200, 300), Pdf("plain.pdf")));
        Assert.Equal(0, v.LoadMultiPage(Pdf("plain.pdf"), 1));
        // Drawing fails until PDFInitAnnotation has been called on the loaded PDF.
        Assert.False(v.PDFDrawLine(1, 0, 0, 10, 10, 1, 0, 0, 0));
        v.PDFInitAnnotation();
        int font = v.PDFAddFont("Arial", true, false);
        Assert.True(v.PDFSetTextColor(0, 0, 255));
        Assert.True(v.PDFDrawText(2, 20, 20, "Annotated", font, 12, 0));
        Assert.True(v.PDFEmbedFont(font));
        Assert.True(v.PDFDrawTextAlign(1, 100, 30, "Centred", font, 10, 1));
        // Only handles returned by PDFAddFont are accepted, so the next number fails.
        Assert.False(v.PDFDrawText(1, 20, 20, "x", font + 1, 12, 0));
        Assert.True(v.PDFDrawRectangle(1, 10, 10, 50, 20, 2, 255, 0, 0));
        Assert.True(v.PDFDrawFillRectangle(2, 10, 40, 50, 20, 1, 0, 128, 0));
        Assert.True(v.PDFDrawLine(2, 0, 0, 100, 100, 3, 0, 0, 0));
        // A missing image file gives handle 0, which marks no image.
        Assert.Equal(0, v.PDFAddImageFromFile(Pdf("none.png")));
        Assert.True(v.PDFDrawImage(1, v.PDFAddImageFromFile(Viewer.File("stamp.png")), 120, 20, 0.5, 0.5));
        var annotated = Pdf("annotated.pdf");
        Assert.False(v.SavePDF(Pdf("none/a.pdf"), false));
        Assert.True(v.SavePDF(annotated, false));
        // Form feeds separate the pages: page 1 carries Centred and page 2 carries Annotated.
        Assert.Equal("Centred\n\n\fAnnotated\n\n\f", Viewer.Output("pdftotext", annotated + " -"));
        Assert.Contains("DejaVu Sans,Bold", Viewer.Output("pdffonts", annotated));
        Assert.Equal(0, v.LoadMultiPage(annotated, 1));
        var page = Viewer.Saved(v);
        // The 2-pixel red border of the rectangle at 10,10 covers row 10 from x 10 to 60, so x 35
        // is red; the stamp, a default marked image drawn at 120,20 at half scale, has its red
        // corner at 120..124 by 20..24.
        Assert.Equal(System.Drawing.Color.Red.ToArgb(), page.GetPixel(35, 10).ToArgb());
        Assert.Equal(System.Drawing.Color.Red.ToArgb(), page.GetPixel(122, 22).ToArgb());
    }

    [Fact]
    public void WriterBuildsPagesWithMetadataAndStartsOver()
    {
        var v = Viewer.New();
        Assert.Equal(-1, v.PDFWriterAddPage(0, false));
        Assert.Equal(1, v.PDFWriterAddPage(5, false));
        Assert.Equal(2, v.PDFWriterAddPage(5, true));
        v.PDFWriterDrawText(1, "Times New Roman", false, true, false, 72, 72, "First page", 14, 0, 0, 0);
        v.PDFWriterDrawText(2, "Courier", false, false, true, 72, 72, "Second page", 14, 255, 0, 0);
        v.PDFWriterDrawRectange(1, 50, 50, 200, 100, 2, 0, 0, 255, false);
        v.PDFWriterDrawEllipse(2, 50, 150, 200, 100, 1, 0, 255, 0, true);
        v.PDFWriterDrawLine(1, 0, 0, 300, 300, 1, 0, 0, 0);
        Assert.True(v.PDFWriterDrawImage(2, Viewer.File("writer.png"), 300, 300, 1, 1));
        Assert.False(v.PDFWriterDrawImage(2, Pdf("none.png"), 300, 300, 1, 1));
        var file = Pdf("written.pdf");
        Assert.False(v.PDFWriterCreatePDF(Pdf("none/w.pdf"), "", "", "", "", "", ""));
        Assert.True(v.PDFWriterCreatePDF(file, "Creator", "Author", "Title", "Subject", "Keywords", "Producer"));
        Assert.Matches("Title: +Title\n(.|\n)*Author: +Author\n(.|\n)*Pages: +2\n(.|\n)*Page size: +595 x 842 pts \\(A4\\)", Viewer.Output("pdfinfo", file));
        v.PDFWriterClearAll();
        Assert.False(v.PDFWriterCreatePDF(file, "", "", "", "", "", ""));
        Assert.Equal("First page\n\n\fSecond page\n\n\f", Viewer.Output("pdftotext", file + " -"));
    }
}
