// Stand-in for the native image viewer control, which cannot be had here: judging whether the current
// page is blank by its ink coverage.
namespace SCRIBBLELib
{
    using System;
    using System.Linq;

    public partial class ImageViewer
    {
        public bool BlankPageIsBlank(double iConfidence) { return Current != null && BlankPageGetConfidence() >= iConfidence; }

        /// <summary>
        /// The percentage of pixels that are not ink, ink being 64 levels darker than the page's mean
        /// brightness: 100 for a page of one colour, lower the more is written on it.
        /// </summary>
        public double BlankPageGetConfidence()
        {
            if (Current == null) return 0;
            var luma = Array.ConvertAll(Argb(Current), Luma);
            double mean = luma.Average();
            return 100.0 * luma.Count(l => l >= mean - 64) / luma.Length;
        }
    }
}
