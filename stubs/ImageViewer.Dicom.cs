// Stand-in for the native image viewer control, which cannot be had here: DICOM files, handed on to
// Debian's dcmtk: dcmdump lists the tags and dcmj2pnm writes the frames as PNG files.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;

    public partial class ImageViewer
    {
        static readonly Regex dicomLine = new Regex(@"^( *)\((\w{4},\w{4})\) (\w\w) (.*?) +# +(?:\d+|u/l), *\d+ (\S+)$");
        List<Bitmap> frames;
        /// <summary>Each top-level data element by its name, with sub-items Tag, VR and Value, then the items nested in it.</summary>
        readonly List<Tuple<string, List<string[]>>> dicomTags = new List<Tuple<string, List<string[]>>>();

        /// <summary>Loads the file's frames and tags, and shows the first frame.</summary>
        public bool DICOMLoadImage(string strFileName)
        {
            var dump = File.Exists(strFileName) ? Run("dcmdump", strFileName) : null;
            var dir = TempDir();
            if (dump == null || Run("dcmj2pnm", "+Fa", "+on", strFileName, Path.Combine(dir, "f")) == null) return false;
            frames = new List<Bitmap>();
            for (int i = 0; File.Exists(Path.Combine(dir, "f." + i + ".png")); i++)
                frames.Add(new Bitmap(new MemoryStream(File.ReadAllBytes(Path.Combine(dir, "f." + i + ".png")))));
            Directory.Delete(dir, true);
            dicomTags.Clear();
            foreach (var m in dump.Split('\n').Select(l => dicomLine.Match(l)).Where(m => m.Success))
            {
                var value = Regex.Replace(m.Groups[4].Value, @"^\[(.*)\]$|^\(no value available\)$", "$1");
                if (m.Groups[1].Length == 0)
                    dicomTags.Add(Tuple.Create(m.Groups[5].Value, new List<string[]> { new[] { "Tag", "(" + m.Groups[2].Value + ")" }, new[] { "VR", m.Groups[3].Value }, new[] { "Value", value } }));
                else if (dicomTags.Count > 0) dicomTags.Last().Item2.Add(new[] { m.Groups[5].Value, value });
            }
            return Show(frames, 1);
        }

        public short DICOMGetTotalPage() { return (short)(frames?.Count ?? 0); }

        /// <summary>Shows a frame, counted from 0.</summary>
        public bool DICOMDisplayFrame(short iFrameIndex) { return frames != null && Show(frames, iFrameIndex + 1); }

        public bool DICOMDisplayAllFrame(int iElapse) { return DICOMDisplayAllFrameStartFrom(0, iElapse); }

        /// <summary>Shows each frame from the start frame to the last, iElapse milliseconds apart, and returns on the last.</summary>
        public bool DICOMDisplayAllFrameStartFrom(short iStartFrameIndex, int iElapse)
        {
            if (frames == null || iStartFrameIndex < 0 || iStartFrameIndex >= frames.Count) return false;
            for (int i = iStartFrameIndex; i < frames.Count; i++)
            {
                if (i > iStartFrameIndex) Thread.Sleep(iElapse);
                Show(frames, i + 1);
                Refresh();
            }
            return true;
        }

        public int DICOMGetTagsCount() { return dicomTags.Count; }

        public string DICOMGetTagsName(int iIndex) { return iIndex >= 0 && iIndex < dicomTags.Count ? dicomTags[iIndex].Item1 : ""; }

        public int DICOMGetTagsSubItemCount(int iIndex) { return iIndex >= 0 && iIndex < dicomTags.Count ? dicomTags[iIndex].Item2.Count : -1; }

        public string DICOMGetTagsSubItemName(int iIndex, int iSubItemIndex) { return SubItem(iIndex, iSubItemIndex)[0]; }

        public string DICOMGetTagsSubItemValue(int iIndex, int iSubItemIndex) { return SubItem(iIndex, iSubItemIndex)[1]; }

        string[] SubItem(int i, int j)
        {
            return j >= 0 && j < DICOMGetTagsSubItemCount(i) ? dicomTags[i].Item2[j] : new[] { "", "" };
        }
    }
}
