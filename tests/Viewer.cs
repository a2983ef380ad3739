// Test helpers: a viewer control in a shown Form, as a program hosts it, and images the tests draw.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SCRIBBLELib;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Shared helpers for every test class; the files they write all land in Dir, and a later call with
/// the same name overwrites them.
/// </summary>
static class Viewer
{
    /// <summary>
    /// Created once when the class is first used; tests run one at a time under the assembly
    /// attribute above, so shared file names do not collide.
    /// </summary>
    public static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "viewer-tests")).FullName;

    /// <summary>
    /// Hosts the control in a shown Form, docked to fill it, so the control is width x height, 200
    /// x 150 by default.
    /// </summary>
    public static _DImageViewer New(int width = 200, int height = 150)
    {
        var form = new Form { ClientSize = new Size(width, height) };
        var viewer = new ImageViewer { Dock = DockStyle.Fill };
        form.Controls.Add(viewer);
        form.Show();
        return viewer;
    }

    /// <summary>
    /// White with a 10 x 10 red square at the top left and a blue one at the bottom right, so
    /// position and scaling can be read; Marked(50) puts blue at 40..49 by 50..59.
    /// </summary>
    public static Bitmap Marked(int w = 80, int h = 60)
    {
        var b = new Bitmap(w, h);
        using (var g = Graphics.FromImage(b))
        {
            g.Clear(Color.White);
            g.FillRectangle(Brushes.Red, 0, 0, 10, 10);
            g.FillRectangle(Brushes.Blue, w - 10, h - 10, 10, 10);
        }
        return b;
    }

    /// <summary>
    /// Writes the image, or a default 80 x 60 marked one, as PNG unless a format is given.
    /// </summary>
    public static string File(string name, Image img = null, ImageFormat format = null)
    {
        var path = Path.Combine(Dir, name);
        (img ?? Marked()).Save(path, format ?? ImageFormat.Png);
        return path;
    }

    /// <summary>
    /// Each page is a marked image of the given width and a height of 60, written first as the name
    /// plus the width plus .png, then joined in order by convert.
    /// </summary>
    public static string Tiff(string name, params int[] widths)
    {
        var path = Path.Combine(Dir, name);
        var pages = Array.ConvertAll(widths, w => File(name + w + ".png", Marked(w)));
        Run("convert", string.Join(" ", pages) + " " + path);
        return path;
    }

    public static void Run(string program, string args) { Xunit.Assert.NotNull(Output(program, args)); }

    /// <summary>
    /// Returns standard output, or null when the program exits with a nonzero code.
    /// </summary>
    public static string Output(string program, string args)
    {
        var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return p.ExitCode == 0 ? output : null;
    }

    /// <summary>
    /// Loads each 1-based page in turn and records its width, or -1 for a page that fails to load.
    /// </summary>
    public static int[] Widths(string file)
    {
        var v = New();
        Xunit.Assert.Equal(0, v.LoadMultiPage(file, 1));
        var widths = new int[v.GetTotalPage()];
        for (short i = 0; i < widths.Length; i++) widths[i] = v.LoadMultiPage(file, (short)(i + 1)) == 0 ? Saved(v).Width : -1;
        return widths;
    }

    /// <summary>
    /// Reads the saved PNG into memory so the returned bitmap does not hold the file open.
    /// </summary>
    public static Bitmap Saved(_DImageViewer v)
    {
        var path = Path.Combine(Dir, Guid.NewGuid() + ".png");
        Xunit.Assert.Equal(0, v.Save(path, "PNG"));
        return new Bitmap(new MemoryStream(System.IO.File.ReadAllBytes(path)));
    }

    /// <summary>
    /// Loads the image, marked by default, from a fresh uniquely named file as page 1.
    /// </summary>
    public static _DImageViewer Loaded(Image img = null)
    {
        var v = New();
        Xunit.Assert.Equal(0, v.LoadMultiPage(File(Guid.NewGuid() + ".png", img), 1));
        return v;
    }
}
