/*
 * Checks the editing calls on a loaded page: rotations, per-page TIFF rotation, deskew, crops,
 * border trimming and backup resets. Each is judged on the page that Viewer.Saved returns.
 */
using System.Drawing;
using System.IO;
using SCRIBBLELib;
using Xunit;

public class EditTests
{
    [Fact]
    public void RotationsTurnThePageAndItsCorners()
    {
        var v = Viewer.Loaded();
        v.ConvertTo24bpp();
        v.Rotate90();
        var b = Viewer.Saved(v);
        // The loaded page is 80 by 60, so a quarter turn gives 60 by 80 with the red corner at the
        // top right.
        Assert.Equal(new Size(60, 80), b.Size);
        Assert.Equal(Color.Red.ToArgb(), b.GetPixel(55, 2).ToArgb());
        v.Rotate180();
        v.Rotate270();
        // 90 + 180 + 270 is a half turn overall, so corner pixel (1, 1) ends at (78, 58).
        Assert.Equal(Color.Red.ToArgb(), Viewer.Saved(v).GetPixel(78, 58).ToArgb());
        v.RotateAt(45, 0, 255, 0);
        b = Viewer.Saved(v);
        // 80 by 60 turned 45 degrees needs (80 + 60) × cos 45° ≈ 99 pixels of width, and the
        // uncovered corners take the lime fill 0, 255, 0.
        Assert.InRange(b.Width, 98, 100);
        Assert.Equal(Color.Lime.ToArgb(), b.GetPixel(1, 1).ToArgb());
    }

    [Fact]
    public void MultiPageRotationTurnsAllOrOnePageUntilCleared()
    {
        var v = Viewer.New();
        v.LoadMultiPage(Viewer.Tiff("rot.tif", 30, 40), 1);
        v.RotateMultiPage(ROTATE_TYPE.ROTATE_90);
        // Page one is 30 wide and 60 tall: the shared quarter turn gives height 30, and this
        // page's extra 270 below makes a full turn, so height 60 until cleared.
        Assert.Equal(30, Viewer.Saved(v).Height);
        v.RotateMultiPageOnly(1, ROTATE_TYPE.ROTATE_270);
        Assert.Equal(60, Viewer.Saved(v).Height);
        v.ClearRotateMultiPageOnly();
        Assert.Equal(30, Viewer.Saved(v).Height);
        v.RotateMultiPageOnly(1, ROTATE_TYPE.ROTATE_90);
        v.LoadMultiPage(Viewer.File("rot.png"), 1);
        v.ClearRotateMultiPageOnly();
        Assert.Equal(60, Viewer.Saved(v).Height);
    }

    [Fact]
    public void DeSkewFindsAndUndoesTheTilt()
    {
        var page = new Bitmap(300, 200);
        using (var g = Graphics.FromImage(page))
        {
            g.Clear(Color.White);
            g.RotateTransform(4);
            for (int y = 30; y < 170; y += 20) g.FillRectangle(Brushes.Black, 40, y, 220, 4);
        }
        var v = Viewer.Loaded(page);
        // Precision 0 compares the angles rounded to whole degrees, and the second call finds the
        // page already straight.
        Assert.Equal(4, v.DeSkew(), 0);
        Assert.Equal(0, v.DeSkew(), 0);
    }

    [Fact]
    public void SelectionCropsAndBordersAreRemoved()
    {
        var v = Viewer.Loaded();
        Assert.False(v.Crop());
        v.DrawSelectionRect(5, 5, 20, 10);
        int l = 0, t = 0, w = 0, h = 0;
        v.GetSelectionRect(ref l, ref t, ref w, ref h);
        Assert.Equal(new[] { 5, 5, 20, 10 }, new[] { l, t, w, h });
        var part = Path.Combine(Viewer.Dir, "part.bmp");
        Assert.Equal(0, v.Crop2ImageFile(part, "BMP"));
        Assert.Equal(new Size(20, 10), Image.FromFile(part).Size);
        Assert.NotEqual(0, v.Crop2HBITMAP());
        Assert.True(v.Crop2Clipboard());
        Assert.True(v.Crop());
        // Pixel (4, 4) of the 20 by 10 crop is (9, 9) of the page, still inside the red corner.
        Assert.Equal(Color.Red.ToArgb(), Viewer.Saved(v).GetPixel(4, 4).ToArgb());
        v.DrawSelectionRect(500, 500, 5, 5);
        Assert.Equal(0, v.Crop2HBITMAP());
        var framed = new Bitmap(50, 40);
        using (var g = Graphics.FromImage(framed)) { g.Clear(Color.Black); g.FillRectangle(Brushes.Yellow, 10, 8, 20, 15); }
        v = Viewer.Loaded(framed);
        Assert.True(v.AutoBorderRemove());
        Assert.Equal(new Size(20, 15), Viewer.Saved(v).Size);
        Assert.False(v.AutoBorderRemove());
    }

    [Fact]
    public void ResetBringsBackTheBackup()
    {
        var v = Viewer.Loaded();
        v.Rotate90();
        v.ResetDefaultImage(true);
        Assert.Equal(80, Viewer.Saved(v).Width);
        v.Rotate90();
        Assert.True(v.BackupCurrentImage());
        v.Rotate90();
        v.ResetDefaultImage(false);
        // After BackupCurrentImage on the once-turned page, the reset returns to that page's width
        // 60, not the loaded 80.
        Assert.Equal(60, Viewer.Saved(v).Width);
    }
}
