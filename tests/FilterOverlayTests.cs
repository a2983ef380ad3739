/*
 * Runs the viewer's filters, pixel-format conversions, borders, text styles, EXIF tags and
 * overlays on small generated pages and checks the saved result. Colours go in as OLE values laid
 * out 0x00BBGGRR, so 0x000000FF is red and 0x00FF0000 is blue, and the expected colours follow
 * from that.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using SCRIBBLELib;
using Xunit;

public class FilterOverlayTests
{
    static Bitmap Photo()
    {
        var b = Viewer.Marked(40, 30);
        using (var g = Graphics.FromImage(b)) g.FillEllipse(new SolidBrush(Color.FromArgb(100, 150, 60)), 12, 8, 16, 14);
        return b;
    }

    [Fact]
    public void EveryFilterChangesThePixels()
    {
        var source = Argb(Photo());
        Action<_DImageViewer>[] filters =
        {
            v => v.InvertColor(), v => v.Brightness(40, 0, -40), v => v.Contrast(50), v => v.Saturation(-80), v => v.Hue(255, 128, 0),
            v => v.Gamma(2.2), v => v.Ligthness(30, 30, -30), v => v.DeSaturation(), v => v.Sharpen(), v => v.AntiNoise(10),
            v => v.Diffuse(3), v => v.Emboss(2, 1), v => v.Mosaic(iType: 0, iValue: 8), v => v.Monochrome(128, 0x000000FF, 0x00FF0000),
            v => v.FocalBW(2, 10, 5, 5), v => v.SharpenEdge(80), v => v.Twirl(90), v => v.Noise(30, 1), v => v.Median(5), v => v.Blur(),
        };
        for (int i = 0; i < filters.Length; i++)
        {
            // Each filter gets a freshly loaded page, so one filter's change can't make a later
            // one look as if it worked; the message names the failing index.
            var v = Viewer.Loaded(Photo());
            filters[i](v);
            Assert.False(source.SequenceEqual(Argb(Viewer.Saved(v))), "filter " + i);
        }
        var mono = Viewer.Loaded(Photo());
        mono.Monochrome(128, 0x000000FF, 0x00FF0000);
        // Threshold 128 leaves just the two colours; ordered by signed ARGB, blue 0xFF0000FF
        // (−16776961) comes before red 0xFFFF0000 (−65536).
        Assert.Equal(new[] { Color.Blue.ToArgb(), Color.Red.ToArgb() }, Argb(Viewer.Saved(mono)).Distinct().OrderBy(c => c));
        var same = Viewer.Loaded(Photo());
        same.Gamma(0);
        Assert.Equal(source, Argb(Viewer.Saved(same)));
    }

    /// <summary>
    /// Reads pixels row by row: index i is (i % width, i / width), so on a 40-wide page i = 45 is
    /// (5, 1).
    /// </summary>
    static int[] Argb(Bitmap b) { return Enumerable.Range(0, b.Width * b.Height).Select(i => b.GetPixel(i % b.Width, i / b.Width).ToArgb()).ToArray(); }

    [Fact]
    public void ConversionsChangeThePixelFormatThatIsSaved()
    {
        var expected = new[] { PixelFormat.Format1bppIndexed, PixelFormat.Format4bppIndexed, PixelFormat.Format8bppIndexed, PixelFormat.Format8bppIndexed, PixelFormat.Format24bppRgb, PixelFormat.Format32bppRgb };
        Action<_DImageViewer>[] conversions = { v => v.ConvertTo1bpp(), v => v.ConvertTo4bpp(), v => v.ConvertTo8bpp(), v => v.ConvertTo8bppGrayScale(), v => v.ConvertTo24bpp(), v => v.ConvertTo32bpp() };
        for (int i = 0; i < conversions.Length; i++)
        {
            var v = Viewer.Loaded(Photo());
            conversions[i](v);
            var file = Path.Combine(Viewer.Dir, "format.bmp");
            Assert.Equal(0, v.Save(file, "BMP"));
            // The file is read through a byte array so the Bitmap doesn't keep format.bmp locked
            // while the next pass overwrites it.
            Assert.Equal(expected[i], new Bitmap(new MemoryStream(File.ReadAllBytes(file))).PixelFormat);
        }
        var g = Viewer.Loaded(Photo());
        g.ConvertTo8bppGrayScale();
        Assert.All(Argb(Viewer.Saved(g)), c => Assert.True(Color.FromArgb(c).R == Color.FromArgb(c).B));
        var b = Viewer.Loaded(Photo());
        b.ConvertTo16bppRGB565();
        // RGB565 keeps 5 bits of red, 6 of green and 5 of blue; the mask 0x030307 checks that the
        // low 2 bits of red and green and the low 3 bits of blue are zero.
        Assert.All(Argb(Viewer.Saved(b)), c => Assert.Equal(0, c & 0x030307));
    }

    [Fact]
    public void BordersAndTextStylesShowInTheSavedPage()
    {
        var v = Viewer.Loaded();
        v.AddBorder(5, 0x0000FF00);
        v.AddGradientBorder(4, 0x000000FF, 0x00FF0000, 0);
        var b = Viewer.Saved(v);
        // The 80 by 60 page grows by 5 on each side, then by 4 more: 80 + 10 + 8 = 98 and 60 + 10
        // + 8 = 78.
        Assert.Equal(new Size(98, 78), b.Size);
        Assert.True(b.GetPixel(0, 40).R > 200 && b.GetPixel(97, 40).B > 200);
        // The gradient runs from red at the left edge to blue at the right; x = 6 lies past its 4
        // pixels, inside the 5-pixel lime border.
        Assert.Equal(Color.Lime.ToArgb(), b.GetPixel(6, 40).ToArgb());
        v = Viewer.Loaded(new Bitmap(200, 60));
        ((System.Windows.Forms.Control)v).Font = new Font(FontFamily.GenericSansSerif, 30);
        // In OLE order the hash colours are yellow 0xFFFF00 and magenta 0xFF00FF, the outline back
        // is blue and the outline border green; the colours are compared as RGB with alpha masked
        // off.
        v.SetHashBrushValue(0, 0x0000FFFF, 0x00FF00FF);
        v.SetOutlineTextBackColor(0x00FF0000);
        v.SetOutlineTextBorderColor(0x0000FF00);
        v.DrawTextAlignment(1);
        v.DrawText(100, 5, "HHHH", false);
        var colors = Argb(Viewer.Saved(v)).Select(c => c & 0xFFFFFF).Distinct().ToList();
        Assert.Contains(0xFFFF00, colors);
        Assert.Contains(0x0000FF, colors);
        Assert.Contains(0x00FF00, colors);
        Assert.Contains(0xFF00FF, colors);
        // A value with the high bit set is an OLE system colour; the call only has to save without
        // throwing.
        v.SetOutlineTextBorderColor(0x80000012);
        v.DrawText(0, 0, "H", false);
        Viewer.Saved(v);
    }

    [Fact]
    public void ExifTagsAreReadSetAndKeptInTheJpeg()
    {
        var v = Viewer.Loaded();
        Assert.Equal(0, v.GetExifTagsCount());
        Assert.True(v.SetExifStringValue("Artist", "Ann Example"));
        // Tags are set by name or by a 0x-prefixed tag number; an unknown name gives false.
        Assert.True(v.SetExifStringValue("0x9286", "note"));
        Assert.False(v.SetExifStringValue("NoSuchTag", "x"));
        var jpeg = Path.Combine(Viewer.Dir, "exif.jpg");
        Assert.Equal(0, v.Save(jpeg, "JPG"));
        var back = Viewer.New();
        Assert.Equal(0, back.LoadMultiPage(jpeg, 1));
        Assert.Equal(2, back.GetExifTagsCount());
        Assert.Equal("Artist", back.GetExifTagsName(0));
        Assert.Equal("Ann Example", back.GetExifTagsValue(0));
        Assert.Equal("0x9286", back.GetExifTagsName(1));
        back.ImportFromPictureBox(v.Copy2PictureBox());
        // Importing a picture replaces the page, and no tags come with it.
        Assert.Equal(0, back.GetExifTagsCount());
    }

    [Fact]
    public void OverlaysAreCountedClearedBurntInAndRoundTripThroughAnnotationFiles()
    {
        var v = Viewer.Loaded(new Bitmap(100, 100));
        var texture = Viewer.File("texture.png");
        v.DrawFillRectangle(0, 0, 10, 10, 0x000000FF, 255, false);
        v.DrawFillEllipse(20, 0, 10, 10, 0x0000FF00, 255, false);
        v.DrawFillPie(40, 0, 20, 20, 0, 90, 0x00FF0000, 255, false);
        v.DrawLine(0, 30, 99, 30, 5, 0, 0x000000FF, 128, true);
        v.DrawRectangle(5, 40, 20, 20, 2, 1, 0x0000FF00, 255, false);
        v.DrawEllipse(30, 40, 20, 20, 2, 0, 0x0000FF00, 255, false);
        v.DrawArc(55, 40, 20, 20, 2, 0, 0, 180, 0x0000FF00, 255, false);
        v.DrawPie(75, 40, 20, 20, 2, 0, 0, 90, 0x0000FF00, 255, false);
        v.DrawBezier(0, 70, 30, 60, 60, 90, 99, 70, 2, 0, 0x00FF0000, 255, false);
        v.DrawTexturedLine(0, 95, 99, 95, 4, 0, texture, 255, false);
        v.DrawTexturedLine(0, 95, 99, 95, 4, 0, "missing.png", 255, false);
        v.DrawImage(80, 80, texture, 0x00FFFFFF, 255);
        v.DrawImageEx(0, 80, 10, 10, texture, 0x00FFFFFF, 255, 5);
        v.DrawImageHBITMAP(0, 0, v.Copy2HBITMAP(), 0, 255);
        v.DrawImage(0, 0, "", 0, 255);
        v.DrawText(60, 60, "Hi", true);
        var counts = new Func<_DImageViewer, short>[] { x => x.GetCountDrawFillRectangle(), x => x.GetCountDrawFillEllipse(), x => x.GetCountDrawFillPie(), x => x.GetCountDrawLine(), x => x.GetCountDrawRectangle(), x => x.GetCountDrawEllipse(), x => x.GetCountDrawArc(), x => x.GetCountDrawPie(), x => x.GetCountDrawBezier(), x => x.GetCountDrawTexturedLine(), x => x.GetCountDrawImage(), x => x.GetCountDrawText() };
        // Images count 3: DrawImage, DrawImageEx and DrawImageHBITMAP. The DrawImage with an empty
        // path and the textured line with a missing file add nothing.
        Assert.Equal(new short[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 3, 1 }, counts.Select(c => c(v)));
        var b = Viewer.Saved(v);
        Assert.Equal(Color.Red.ToArgb(), b.GetPixel(5, 5).ToArgb());
        // The 5-wide line centred on y = 30 spans y 28 to 32, so (50, 32) is expected to be
        // painted.
        Assert.NotEqual(0, b.GetPixel(50, 32).A);
        var tiff = Viewer.Tiff("ann.tif", 100);
        var ann = Path.Combine(Viewer.Dir, "ann.txt");
        Assert.True(v.SaveAnn2TextFile(tiff, 1, ann));
        var back = Viewer.New();
        Assert.True(back.AddAnnFromTextFile(tiff, 1, ann));
        Assert.Equal(counts.Select(c => c(v)), counts.Select(c => c(back)));
        Assert.False(back.AddAnnFromTextFile(tiff, 1, "missing.txt"));
        Assert.False(back.AddAnnFromTextFile(tiff, 1, texture));
        Assert.True(v.ClearDrawImageByIndex(2));
        // Clearing image 2 leaves indices 0 and 1, so the same index then fails.
        Assert.False(v.ClearDrawImageByIndex(2));
        v.ClearDrawFillRectangle();
        Assert.Equal(0, v.GetCountDrawFillRectangle());
        Assert.Equal(2, v.GetCountDrawImage());
        File.Delete(texture);
        Viewer.Saved(v);
    }

    [Fact]
    public void PrintsToTheCupsPdfQueueAndRefusesAnUnknownPrinter()
    {
        var v = Viewer.Loaded();
        Assert.Equal(0, v.PrintImage2Printer("PDF"));
        Assert.Equal(-1, v.PrintImage2Printer("NoSuchPrinter"));
    }
}
