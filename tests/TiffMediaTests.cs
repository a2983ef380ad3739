/*
 * Covers the viewer's TIFF list, TIFF page editing and export, blank page detection, and reading
 * DICOM and PSD files, building inputs with the Viewer helpers and the external convert and
 * img2dcm programs. Results are checked by reloading files and reading page widths, since each
 * marked test page has its own width. Indexes differ between calls: TIFF list, DICOM frame and PSD
 * layer indexes start at 0, while page numbers given to the TIFF page editing calls start at 1.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

public class TiffMediaTests
{
    [Fact]
    public void TiffListIsSavedAsOneMultiPageFile()
    {
        var v = Viewer.New();
        // Any loadable file type can join the list; a missing file is refused.
        Assert.True(v.AddTIF(Viewer.Tiff("list1.tif", 30, 40)));
        Assert.True(v.AddTIF(Viewer.File("list2.png", Viewer.Marked(50))));
        Assert.True(v.AddTIF(Viewer.Tiff("list3.tif", 60)));
        Assert.False(v.AddTIF(Path.Combine(Viewer.Dir, "none.tif")));
        // Indexes are 0-based: removing 2 drops list3.tif, and a second removal of 2 fails because
        // only 0 and 1 are left, with list2.png at 1.
        Assert.True(v.RemoveTIF(2));
        Assert.False(v.RemoveTIF(2));
        Assert.Equal(2, v.GetTIFCount());
        Assert.EndsWith("list2.png", v.GetTIFFileName(1));
        var saved = Path.Combine(Viewer.Dir, "list.tif");
        Assert.True(v.SaveTIF(saved));
        // list1.tif holds two pages, so the saved file has widths 30 and 40 from it, then 50 from
        // list2.png.
        Assert.Equal(new[] { 30, 40, 50 }, Viewer.Widths(saved));
        // An emptied list has nothing to save, so SaveTIF then fails.
        v.RemoveAllTIF();
        Assert.False(v.SaveTIF(saved));
    }

    [Fact]
    public void TiffPagesAreDeletedSwappedAddedSplitAndMerged()
    {
        var v = Viewer.New();
        var file = Viewer.Tiff("edit.tif", 30, 40, 50);
        // Page numbers start at 1 and each call rewrites the file in place: 30,40,50 loses 40, the
        // swap gives 50,30, and adding add.tif at position 2 gives 50,60,70,30.
        Assert.True(v.TIFDeletePage(file, 2));
        Assert.True(v.TIFSwap(file, 1, 2));
        Assert.True(v.TIFAddPage(file, 2, Viewer.Tiff("add.tif", 60, 70)));
        Assert.Equal(new[] { 50, 60, 70, 30 }, Viewer.Widths(file));
        string a = Path.Combine(Viewer.Dir, "a.tif"), b = Path.Combine(Viewer.Dir, "b.tif"), all = Path.Combine(Viewer.Dir, "all.tif");
        // Pages before the split page go to the first file and the rest to the second: a gets 50,
        // b gets 60,70,30.
        Assert.True(v.TIFSplit(file, 2, a, b));
        Assert.Equal(new[] { 50 }, Viewer.Widths(a));
        Assert.True(v.TIFMerge(b, a, all));
        Assert.Equal(new[] { 60, 70, 30, 50 }, Viewer.Widths(all));
        // The list is cut at the given separator and merged in order, so a, b, a gives 50, then
        // 60,70,30, then 50; 0 means success.
        Assert.Equal(0, v.TIFMergeMultiFiles(a + "|" + b + "|" + a, all, "|"));
        Assert.Equal(new[] { 50, 60, 70, 30, 50 }, Viewer.Widths(all));
        // Failing cases: page 5 of a four-page file, a split at page 1 that would leave the first
        // part empty, deleting the only page of a file, and a missing input.
        Assert.False(v.TIFSwap(file, 1, 5));
        Assert.False(v.TIFSplit(file, 1, a, b));
        Assert.False(v.TIFDeletePage(a, 1));
        Assert.False(v.TIFMerge(a, Path.Combine(Viewer.Dir, "none.tif"), all));
        Assert.Equal(-1, v.TIFMergeMultiFiles(a + ";none.tif", all, ";"));
        // The failed merge left the earlier five-page output in place.
        Assert.Equal(5, Viewer.Widths(all).Length);
    }

    [Fact]
    public void TiffPagesAreExportedAndTheirCompressionRead()
    {
        var v = Viewer.New();
        var file = Path.Combine(Viewer.Dir, "lzw.tif");
        Viewer.Run("convert", Viewer.File("lzw.png") + " -compress LZW " + Viewer.File("lzw2.png", Viewer.Marked(40)) + " " + file);
        // 5 is the TIFF compression code for LZW; a PNG has no TIFF compression and gives -1.
        Assert.Equal(5, v.TIFGetCompressionInfo(file));
        Assert.Equal(-1, v.TIFGetCompressionInfo(Viewer.File("lzw.png")));
        var dir = Directory.CreateDirectory(Path.Combine(Viewer.Dir, "export")).FullName;
        Assert.True(v.TIFExportPages(file, 1, 2, dir));
        // Each page is written to the folder under the source name, an underscore and its page
        // number.
        Assert.Equal(new[] { 40 }, Viewer.Widths(Path.Combine(dir, "lzw_2.tif")));
        Assert.False(v.TIFExportPages(file, 2, 3, dir));
        var bmp = Path.Combine(Viewer.Dir, "export.bmp");
        // Page 2 is exported as a 4-bit indexed BMP, and its top-left pixel keeps the red marker.
        Assert.Equal(0, v.ExportTIF(file, bmp, "BMP", 2, 4));
        using (var b = new Bitmap(bmp)) Assert.Equal((PixelFormat.Format4bppIndexed, Color.Red.ToArgb()), (b.PixelFormat, b.GetPixel(0, 0).ToArgb()));
        Assert.Equal(-1, v.ExportTIF(file, bmp, "PNG", 1, 7));
    }

    [Fact]
    public void BlankPageIsToldFromAPageWithText()
    {
        var white = new Bitmap(200, 100);
        using (var g = Graphics.FromImage(white)) g.Clear(Color.White);
        var v = Viewer.Loaded(white);
        // An all-white page scores 100 and passes a threshold of 99; once text is drawn the score
        // drops below 99 and the page no longer counts as blank.
        Assert.Equal(100, v.BlankPageGetConfidence());
        Assert.True(v.BlankPageIsBlank(99));
        using (var g = Graphics.FromImage(white)) g.DrawString("Some words on the page", new Font(FontFamily.GenericSansSerif, 14), Brushes.Black, 5, 30);
        v = Viewer.Loaded(white);
        Assert.InRange(v.BlankPageGetConfidence(), 80, 99);
        Assert.False(v.BlankPageIsBlank(99));
        // With no image loaded the check fails even at threshold 0.
        Assert.False(Viewer.New().BlankPageIsBlank(0));
    }

    [Fact]
    public void DicomFramesAndTagsAreRead()
    {
        var file = Path.Combine(Viewer.Dir, "two.dcm");
        // Frames are saved as JPEG, which is lossy, so the blue frame is later checked only
        // loosely.
        var frames = new[] { Color.Red, Color.Blue }.Select(c => { var b = new Bitmap(30, 20); using (var g = Graphics.FromImage(b)) g.Clear(c); return Viewer.File(c.Name + ".jpg", b, ImageFormat.Jpeg); });
        Viewer.Run("img2dcm", "-nsc -k PatientName=Test^One " + string.Join(" ", frames) + " " + file);
        var v = Viewer.New();
        Assert.False(v.DICOMLoadImage(Path.Combine(Viewer.Dir, "none.dcm")));
        Assert.True(v.DICOMLoadImage(file));
        Assert.Equal(2, v.DICOMGetTotalPage());
        Assert.True(v.DICOMDisplayAllFrameStartFrom(0, 10));
        // After all frames are shown starting from frame 0, the current page is the last of the
        // two and the saved image is the blue frame.
        Assert.Equal(2, v.GetCurrentPage());
        Assert.True(Viewer.Saved(v).GetPixel(5, 5).B > 200);
        Assert.True(v.DICOMDisplayFrame(0));
        // Frames are indexed from 0, so 2 is past the end.
        Assert.False(v.DICOMDisplayFrame(2));
        // The loop below finds the PatientName tag by name; its sub-item 0 holds the group and
        // element, and sub-item 2 holds the value.
        int i = 0;
        while (i < v.DICOMGetTagsCount() && v.DICOMGetTagsName(i) != "PatientName") i++;
        Assert.Equal("(0010,0010)", v.DICOMGetTagsSubItemValue(i, 0));
        Assert.Equal("Value", v.DICOMGetTagsSubItemName(i, 2));
        Assert.Equal("Test^One", v.DICOMGetTagsSubItemValue(i, 2));
        // An index equal to the tag count is out of range and gives -1.
        Assert.Equal(-1, v.DICOMGetTagsSubItemCount(v.DICOMGetTagsCount()));
        Assert.NotEqual("SequenceDelimitationItem", v.DICOMGetTagsName(v.DICOMGetTagsCount() - 1));
    }

    [Fact]
    public void PsdLayerRecordsAndImagesAreRead()
    {
        var file = Path.Combine(Viewer.Dir, "two.psd");
        // convert writes the white first image as the flattened composite and the two labelled
        // images as layers, with the blue one offset by +5+6.
        Viewer.Run("convert", "( -size 40x30 xc:white ) ( -size 40x30 xc:red -set label Back ) ( -size 20x10 xc:blue -repage +5+6 -set label Top ) -type TrueColor " + file);
        var v = Viewer.New();
        Assert.Equal(0, v.LoadMultiPage(file, 1));
        // The composite is not counted, and layers are indexed from 0, with Back at 0 and Top at
        // 1.
        Assert.Equal(2, v.PSDGetLayerCount());
        Assert.Equal("Top", v.PSDGetLayerName(1));
        Assert.Equal(new[] { 5, 6, 20, 10, 255 }, new int[] { v.PSDGetLayerLeft(1), v.PSDGetLayerTop(1), v.PSDGetLayerWidth(1), v.PSDGetLayerHeight(1), v.PSDGetLayerOpacity(1) });
        Assert.True(v.PSDShowLayerImage(1));
        var b = Viewer.Saved(v);
        // The layer is shown alone at its own 20 x 10 size.
        Assert.Equal(new Size(20, 10), b.Size);
        Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(3, 3).ToArgb());
        Assert.False(v.PSDShowLayerImage(2));
        Assert.Equal(0, v.LoadMultiPage(Viewer.File("flat.png"), 1));
        // Loading a file with no layers resets the count to 0.
        Assert.Equal(0, v.PSDGetLayerCount());
    }
}
