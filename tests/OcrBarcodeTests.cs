/*
 * Drives recognition and barcodes end to end. A drawn line of text is read whole, within an area,
 * asynchronously, and into text and PDF files, and barcodes the viewer writes are read back from
 * images and from a PDF.
 */
using System.Drawing;
using System.IO;
using System.Threading;
using Xunit;

public class OcrBarcodeTests
{
    static string File(string name) { return Path.Combine(Viewer.Dir, name); }

    [Fact]
    public void PrintedWordsAreRecognisedInAreaAsyncAndToFiles()
    {
        var b = new Bitmap(500, 100);
        using (var g = Graphics.FromImage(b))
        {
            g.Clear(Color.White);
            g.DrawString("HELLO WORLD", new Font("DejaVu Sans", 32), Brushes.Black, 10, 20);
        }
        var v = Viewer.Loaded(b);
        Assert.Equal(0, v.OCRStartScan(0, ""));
        Assert.Equal("HELLO WORLD", v.OCRGetRecognizedText());
        // The space isn't counted as a character: HELLO WORLD gives 10, with index 4 the last O
        // and index 5 the W.
        Assert.Equal(10, v.OCRGetRecognizedCharCount());
        Assert.Equal(new[] { 'H', 'O', 'W' }, new[] { (char)v.OCRGetRecognizedCharCode(0), (char)v.OCRGetRecognizedCharCode(4), (char)v.OCRGetRecognizedCharCode(5) });
        // A space is counted after the character it follows, so index 4 has one; line numbers
        // start at 0.
        Assert.Equal(new[] { 0, 1, 0 }, new[] { v.OCRGetRecognizedCharSpaces(0), v.OCRGetRecognizedCharSpaces(4), v.OCRGetRecognizedCharLine(9) });
        Assert.InRange(v.OCRGetRecognizedCharLeft(0), 10, 25);
        Assert.Equal(-1, v.OCRGetRecognizedCharTop(10));
        int left = v.OCRGetRecognizedCharLeft(5), top = v.OCRGetRecognizedCharTop(5);
        // The area starts 5 pixels left of the W and reaches above the page, so only WORLD is
        // inside; the positions read back stay in page coordinates.
        v.OCRSetRect(left - 5, -20, 500, 140);
        // With the async switch on, OCRStartScan returns at once and OCRIsRecognizing is polled
        // until the scan ends.
        v.OCRScanTextAsync(true);
        Assert.Equal(0, v.OCRStartScan(0, ""));
        while (v.OCRIsRecognizing()) Thread.Sleep(50);
        Assert.Equal("WORLD", v.OCRGetRecognizedText());
        Assert.InRange(v.OCRGetRecognizedCharLeft(0), left - 2, left + 2);
        Assert.Equal(top, v.OCRGetRecognizedCharTop(0));
        v.OCRSetRect(0, 0, 0, 0);
        Assert.Equal(0, v.OCR2SearchableTextFile(File("ocr.txt"), 0, ""));
        Assert.Equal(0, v.OCRTextFile2SearchablePDF(File("ocr.txt"), File("fromtext.pdf")));
        Assert.Contains("HELLO WORLD", Viewer.Output("pdftotext", File("fromtext.pdf") + " -"));
        Assert.Equal(0, v.OCR2SearchablePDF(File("ocr.pdf"), 0, ""));
        Assert.Contains("HELLO WORLD", Viewer.Output("pdftotext", File("ocr.pdf") + " -"));
        Assert.Equal(-1, v.OCRTextFile2SearchablePDF(File("none.txt"), File("none.pdf")));
    }

    [Fact]
    public void WrittenBarcodesAreReadBackFromImagesAndPdf()
    {
        var v = Viewer.New();
        v.BarCodeWriterSetStandard(0);
        v.BarCodeWriterSetValue("SCRIBBLE-128");
        v.BarCodeWriterSetOutputArea(400, 150);
        v.BarCodeWriterLeftTopPos(20, 30);
        Assert.Equal(0, v.BarCodeWriterSave(File("code128.png"), "PNG"));
        var w = Viewer.New();
        Assert.Equal(0, w.LoadMultiPage(File("code128.png"), 1));
        Assert.Equal(1, w.BarCodeReadFullPage());
        Assert.Equal(new[] { "CODE_128", "SCRIBBLE-128" }, new[] { w.BarCodeGetType(0), w.BarCodeGetValue(0) });
        // Zone (0, 0, 15, 150) ends before the code drawn from x = 20, so nothing is found, and
        // the margin at (10, 10) stays white.
        Assert.Equal(0, w.BarCodeReadByZone(0, 0, 15, 150));
        Assert.Equal(Color.White.ToArgb(), Viewer.Saved(w).GetPixel(10, 10).ToArgb());
        v.BarCodeWriterSetStandard(3);
        v.BarCodeWriterSetValue("590123412345");
        Assert.Equal(0, v.BarCodeWriterPreview());
        Assert.Equal(1, v.BarCodeReadFullPage());
        // The 12 digits come back with check digit 7: weights 1 and 3 over 5 9 0 1 2 3 4 1 2 3 4 5
        // sum to 83, and 10 − 3 = 7.
        Assert.Equal("5901234123457", v.BarCodeGetValue(0));
        v.BarCodeWriterSetValue("59012341234A");
        Assert.Equal(-1, v.BarCodeWriterSave(File("ean.png"), "PNG"));
        Assert.NotEqual("", v.BarCodeWriterGetErrorMessage());
        v.QRWriterSave(File("qr.png"), "PNG", "https://example.org/q", 3, 5, 4, 0x00800000, 0x00FFFFFF, 4);
        var qr = new Bitmap(File("qr.png"));
        // 37 modules plus 8 of margin at 4 pixels each give 180. Pixel (16, 16) is module (4, 4),
        // the first past the margin, drawn in 0x00800000, which is (0, 0, 128).
        Assert.Equal((37 + 8) * 4, qr.Width);
        Assert.Equal(Color.FromArgb(0, 0, 128).ToArgb(), qr.GetPixel(16, 16).ToArgb());
        Assert.Equal(0, v.Image2PDF(File("qr.png"), File("qr.pdf")));
        Assert.Equal(1, v.BarCodeReadPDFOpen(File("qr.pdf")));
        Assert.Equal(1, v.BarCodeReadPDFImageCount(1));
        Assert.Equal(1, v.BarCodeReadPDFScan(1, 0));
        Assert.Equal("https://example.org/q", v.BarCodeGetValue(0));
        // The one page holds a single image, index 0, so image 1 gives -1.
        Assert.Equal(-1, v.BarCodeReadPDFScan(1, 1));
        v.BarCodeReadPDFClose();
    }
}
