// Shows the image file named on the command line in the viewer control, zoomed to fit.
namespace Example
{
    using System;
    using System.Windows.Forms;
    using SCRIBBLELib;

    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            var form = new Form { Text = "Image viewer", Width = 800, Height = 600 };
            var viewer = new ImageViewer { Dock = DockStyle.Fill };
            form.Controls.Add(viewer);
            _DImageViewer control = viewer;
            if (args.Length == 0 || control.LoadMultiPage(args[0], 1) != 0)
            {
                Console.Error.WriteLine("usage: Example.exe IMAGEFILE (a file that can be read)");
                return 1;
            }
            control.SetBackgroundColor(0x00404040);
            form.Shown += (s, e) => control.AutoZoom();
            form.Text = $"{args[0]}: page {control.GetCurrentPage()} of {control.GetTotalPage()}";
            Application.Run(form);
            return 0;
        }
    }
}
