/*
 * Checks PDF page loading, splitting, merging, rotation, cropping, encryption, watermarks,
 * masking, image and text extraction and form filling. Results are read back with pdftotext,
 * pdfinfo and qpdf through Viewer.Output. Each test starts from a fresh file made by TwoPages,
 * whose pages read "Page one" and "Page two"; page 1 is 595 by 842 points.
 */
using System.Drawing;
using System.IO;
using Xunit;

public class PdfEditTests
{
    static string Pdf(string name) { return Path.Combine(Viewer.Dir, name); }

    static string TwoPages(string name)
    {
        var v = Viewer.New();
        v.PDFWriterAddPage(5, false);
        v.PDFWriterAddPage(6, false);
        v.PDFWriterDrawText(1, "Arial", false, false, false, 72, 72, "Page one", 14, 0, 0, 0);
        v.PDFWriterDrawText(2, "Arial", false, false, false, 72, 72, "Page two", 14, 0, 0, 0);
        Assert.True(v.PDFWriterCreatePDF(Pdf(name), "", "", "", "", "", ""));
        return Pdf(name);
    }

    /// <summary>
    /// Splits pdftotext output on spaces, newlines and form feeds and rejoins it with single
    /// spaces, so page breaks read as one space; options go before the file name, as in "-upw user
    /// ".
    /// </summary>
    static string Text(string file, string options = "") { return string.Join(" ", Viewer.Output("pdftotext", options + file + " -").Split(new[] { ' ', '\n', '\f' }, System.StringSplitOptions.RemoveEmptyEntries)); }

    [Fact]
    public void PdfPagesLoadAndRenderBySize()
    {
        var file = TwoPages("load.pdf");
        var v = Viewer.New();
        Assert.Equal(0, v.LoadMultiPage(file, 2));
        Assert.Equal(2, v.GetTotalPage());
        Assert.Equal(420, Viewer.Saved(v).Width);
        Assert.True(v.PDFLoadFromByteArray(File.ReadAllBytes(file), 1));
        var missing = Pdf("none.pdf");
        Assert.Equal(-1, v.PDFUnicodeLoadMultiPage(ref missing, 1));
        Assert.True(v.PDFEditGetBitmapBySize(file, 1, 0.5, Pdf("half.png")));
        // Scale 0.5 of the 595-point page gives 297.5, which comes out as 298.
        Assert.Equal(298, new Bitmap(Pdf("half.png")).Width);
        Assert.False(v.PDFEditGetBitmapBySize(file, 3, 0.5, Pdf("half.png")));
    }

    [Fact]
    public void PagesAreSplitMergedAddedAndDeleted()
    {
        var file = TwoPages("pages.pdf");
        var v = Viewer.New();
        Assert.True(v.PDFEditSplit(file, 2, Pdf("first.pdf"), Pdf("second.pdf")));
        Assert.False(v.PDFEditSplit(file, 3, Pdf("first.pdf"), Pdf("second.pdf")));
        Assert.True(v.PDFEditMerge(Pdf("second.pdf"), file, Pdf("merged.pdf")));
        // The first file's pages come first: second.pdf holds only page 2, so its page precedes
        // both pages of the original.
        Assert.Equal("Page two Page one Page two", Text(Pdf("merged.pdf")));
        Assert.True(v.PDFEditMergeEx(file, 2, 2, Pdf("merged.pdf"), 2, 2, Pdf("mergedex.pdf")));
        // Pages 2 to 2 of each file: "Page two" from the original, then page 2 of merged.pdf,
        // which is "Page one".
        Assert.Equal("Page two Page one", Text(Pdf("mergedex.pdf")));
        Assert.False(v.PDFEditMergeEx(file, 2, 3, file, 1, 1, Pdf("mergedex.pdf")));
        // The only page of a one-page file can't be deleted.
        Assert.False(v.PDFEditDeletePage(Pdf("second.pdf"), 1));
        Assert.True(v.PDFEditAddPage(file, 2, Pdf("second.pdf"), Pdf("added.pdf")));
        Assert.True(v.PDFEditDeletePage(Pdf("added.pdf"), 1));
        Assert.False(v.PDFEditDeletePage(Pdf("added.pdf"), 3));
        // added.pdf had three pages; with page 1 gone, both remaining pages read "Page two".
        Assert.Equal("Page two Page two", Text(Pdf("added.pdf")));
        Assert.True(v.PDFEditMergeWithBookmarks(file, Pdf("second.pdf"), Pdf("marked.pdf"), "Root", "One", "Two"));
        Assert.Contains("Root", Viewer.Output("qpdf", "--json --json-key=outlines " + Pdf("marked.pdf")));
    }

    [Fact]
    public void PagesAreRotatedCroppedMeasuredAndEncrypted()
    {
        var file = TwoPages("box.pdf");
        var v = Viewer.New();
        int w = 0, h = 0;
        Assert.True(v.PDFEditGetFileInfo(file, ref w, ref h));
        Assert.Equal(new[] { 595, 842 }, new[] { w, h });
        Assert.False(v.PDFEditGetFileInfo(Pdf("none.pdf"), ref w, ref h));
        Assert.True(v.PDFEditRotate(file, Pdf("rotated.pdf"), 2, 90));
        Assert.False(v.PDFEditRotate(file, Pdf("rotated.pdf"), 2, 45));
        Assert.Contains("Page    2 rot:   90", Viewer.Output("pdfinfo", "-f 1 -l 2 " + Pdf("rotated.pdf")));
        Assert.True(v.PDFEditCrop(file, 10, 20, 110, 70, Pdf("cropped.pdf")));
        // Crop arguments count from the top left: x 10 to 110 stays as is, and y 20 to 70 becomes
        // 842 − 70 = 772 to 842 − 20 = 822 in PDF's bottom-up coordinates.
        Assert.Contains("Page    1 CropBox:      10.00   772.00   110.00   822.00", Viewer.Output("pdfinfo", "-box -f 1 -l 1 " + Pdf("cropped.pdf")));
        Assert.True(v.PDFEditEncrypt(file, Pdf("encrypted.pdf"), "user", "owner"));
        // Without the user password pdftotext fails, which Viewer.Output gives as null; with -upw
        // user the text is read.
        Assert.Null(Viewer.Output("pdftotext", Pdf("encrypted.pdf") + " -"));
        Assert.False(v.PDFExtractText(Pdf("encrypted.pdf"), Pdf("enc.txt"), 1, 1, false, false));
        Assert.Equal("Page one Page two", Text(Pdf("encrypted.pdf"), "-upw user "));
    }

    [Fact]
    public void WatermarksAndMasksAreDrawnAndImagesExtracted()
    {
        var file = TwoPages("marks.pdf");
        var v = Viewer.New();
        Assert.True(v.PDFEditAddWatermarkText1(file, Pdf("wm1.pdf"), "DRAFT", 1, 2, 40, "Arial", true, false, 0, 1, 1, 200, 200, 200));
        Assert.True(v.PDFEditAddWatermarkText2(Pdf("wm1.pdf"), Pdf("wm2.pdf"), "COPY", 2, 2, 20, "Arial", false, false, 0, 300, 20, 0, 0, 0));
        // COPY is on page 2 only and reads ahead of that page's text, while DRAFT is on both
        // pages.
        Assert.Equal("Page one DRAFT COPY Page two DRAFT", Text(Pdf("wm2.pdf")));
        Assert.False(v.PDFEditAddWatermarkText2(file, Pdf("wm2.pdf"), "COPY", 2, 3, 20, "Arial", false, false, 0, 300, 20, 0, 0, 0));
        Assert.True(v.PDFEditAddWatermarkLines(file, Pdf("lines.pdf"), 1, 1, 4, 0, 0, 255));
        Assert.True(v.PDFEditMasking(Pdf("lines.pdf"), Pdf("masked.pdf"), 1, 1, 72, 72, 100, 30, 0, 0, 0));
        Assert.Equal(0, v.LoadMultiPage(Pdf("masked.pdf"), 1));
        var page = Viewer.Saved(v);
        // At one pixel per point, (300, 424) with 424 = 300 × 842 / 595 lies on the page's
        // diagonal, where a blue line is expected; (100, 80) is inside the black mask of 100 by 30
        // at (72, 72).
        Assert.Equal(Color.Blue.ToArgb(), page.GetPixel(300, 300 * 842 / 595).ToArgb());
        Assert.Equal(Color.Black.ToArgb(), page.GetPixel(100, 80).ToArgb());
        Assert.True(v.PDFEditAddWatermarkImage(file, Pdf("stamped.pdf"), Viewer.File("stamp.png"), 2, 2, 10, 10, 1, 1));
        Assert.False(v.PDFEditAddWatermarkImage(file, Pdf("stamped.pdf"), Pdf("none.png"), 2, 2, 10, 10, 1, 1));
        var dir = Directory.CreateDirectory(Pdf("images")).FullName;
        Assert.True(v.PDFEditImageExtract(Pdf("stamped.pdf"), dir));
        // Extracted images are named by page and index, here page2_1.png for the stamp on page 2.
        Assert.Equal(Color.Red.ToArgb(), new Bitmap(Path.Combine(dir, "page2_1.png")).GetPixel(0, 0).ToArgb());
        Assert.False(v.PDFEditImageExtract(Pdf("none.pdf"), dir));
    }

    [Fact]
    public void TextIsExtractedByPageRange()
    {
        var file = TwoPages("text.pdf");
        var v = Viewer.New();
        Assert.True(v.PDFExtractText(file, Pdf("two.txt"), 2, 2, false, false));
        Assert.Equal("Page two", File.ReadAllText(Pdf("two.txt")));
        Assert.True(v.PDFExtractText(file, Pdf("all.txt"), 1, 2, true, false));
        // The two-page extract separates pages with a form feed; newlines are removed before
        // comparing.
        Assert.Equal("Page one\fPage two", File.ReadAllText(Pdf("all.txt")).Replace("\n", ""));
        Assert.False(v.PDFExtractText(file, Pdf("all.txt"), 2, 3, false, false));
        // Export works on the loaded PDF, so it fails before LoadMultiPage.
        Assert.False(v.PDFExportText(Pdf("loaded.txt"), 1, 0));
        Assert.Equal(0, v.LoadMultiPage(file, 1));
        Assert.True(v.PDFExportText(Pdf("loaded.txt"), 1, 2));
        Assert.Equal(0, v.PDFFormFieldsCount());
        Assert.Equal("Pageone", File.ReadAllText(Pdf("loaded.txt")).Replace(" ", ""));
    }

    [Fact]
    public void FormFieldsAreReadAndFilledOnUpdate()
    {
        // The hand-written PDF has no cross-reference table; qpdf rewrites it into form.pdf, and
        // --warning-exit-0 keeps its repair warnings from counting as a failure.
        File.WriteAllText(Pdf("rawform.pdf"), "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R/AcroForm<</Fields[4 0 R 5 0 R 6 0 R]>>>>endobj\n2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n"
            + "3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 300 200]/Annots[4 0 R 5 0 R 6 0 R]>>endobj\n4 0 obj<</Subtype/Widget/FT/Tx/T(name)/TU(Your name)/V(Ann)/Rect[10 150 200 170]/P 3 0 R>>endobj\n"
            + "5 0 obj<</Subtype/Widget/FT/Btn/T(agree)/V/Off/Rect[10 120 25 135]/AP<</N<</Yes 7 0 R/Off 7 0 R>>>>/P 3 0 R>>endobj\n"
            + "6 0 obj<</Subtype/Widget/FT/Ch/T(colour)/Opt[(red)(green)(blue)]/V(green)/Rect[10 60 100 110]/P 3 0 R>>endobj\n7 0 obj<</Length 0>>stream\nendstream endobj\ntrailer<</Root 1 0 R>>\n");
        Viewer.Run("qpdf", "--warning-exit-0 " + Pdf("rawform.pdf") + " " + Pdf("form.pdf"));
        var v = Viewer.New();
        Assert.Equal(0, v.LoadMultiPage(Pdf("form.pdf"), 1));
        Assert.Equal(3, v.PDFFormFieldsCount());
        Assert.Equal(new[] { "name", "Your name", "Ann" }, new[] { v.PDFFormFieldsName(0), v.PDFFormFieldsLabel(0), v.PDFFormFieldsText(0) });
        // Widget types read 0 for the text field, 1 for the check box and 4 for the choice list,
        // and -1 for index 3, past the three fields.
        Assert.Equal(new short[] { 0, 1, 4, -1 }, new[] { v.PDFFormFieldsWidgetType(0), v.PDFFormFieldsWidgetType(1), v.PDFFormFieldsWidgetType(2), v.PDFFormFieldsWidgetType(3) });
        // The check box is Off, so 0, and green is option 1 of red, green, blue.
        Assert.Equal(new short[] { 0, 1 }, new[] { v.PDFFormFieldsIsCheck(1), v.PDFFormFieldsCboListBoxIndex(2) });
        Assert.True(v.PDFFormFieldsSetText(0, "Bob"));
        Assert.True(v.PDFFormFieldsSetChecked(1, 1));
        // Index 3 is past the three options, and a text field can't be checked, so both setters
        // fail.
        Assert.False(v.PDFFormFieldsSetCboListBoxIndex(2, 3));
        Assert.False(v.PDFFormFieldsSetChecked(0, 1));
        v.PDFFormFieldsUpdate(Pdf("filled.pdf"), 9);
        Assert.True(v.PDFFormFieldsSetCboListBoxIndex(2, 2));
        v.PDFFormFieldsUpdate(Pdf("filled.pdf"), 1);
        Assert.Equal(0, v.LoadMultiPage(Pdf("filled.pdf"), 1));
        // After the last update and a reload, the fields hold the new text, the check, and option
        // 2, blue.
        Assert.Equal(new[] { "Bob", "1", "2" }, new[] { v.PDFFormFieldsText(0), v.PDFFormFieldsIsCheck(1).ToString(), v.PDFFormFieldsCboListBoxIndex(2).ToString() });
    }
}
