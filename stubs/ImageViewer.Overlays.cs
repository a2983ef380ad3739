// Stand-in viewer control: overlays painted over the page and burnt in when it is saved.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public partial class ImageViewer
    {
        readonly List<KeyValuePair<string, string[]>> overlays = new List<KeyValuePair<string, string[]>>();
        short textAlignment;
        object[] textFill = { -1, 0, 0, "" };
        uint? textBack, textBorder;

        partial void CountOverlays(ref int n) { n = overlays.Count; }

        void AddOverlay(string kind, params object[] args)
        {
            overlays.Add(new KeyValuePair<string, string[]>(kind, args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture)).ToArray()));
            Invalidate();
        }

        short CountOf(string kind) { return (short)overlays.Count(o => o.Key == kind); }

        void ClearKind(string kind) { overlays.RemoveAll(o => o.Key == kind); Invalidate(); }

        bool ClearAt(string kind, short index)
        {
            int i = overlays.FindIndex(o => o.Key == kind && index-- == 0);
            if (i < 0) return false;
            overlays.RemoveAt(i);
            Invalidate();
            return true;
        }

        partial void PaintOverlays(Graphics g)
        {
            var state = g.Save();
            foreach (var o in overlays) PaintOverlay(g, o.Key, o.Value);
            g.Restore(state);
        }

        /// <summary>Shapes end in colour (or texture file), alpha and anti-aliasing; pens take width and dash style.</summary>
        static void PaintOverlay(Graphics g, string kind, string[] a)
        {
            Func<int, float> f = i => float.Parse(a[i], CultureInfo.InvariantCulture);
            if (kind == "Text" || kind == "Image")
            {
                if (kind == "Text") PaintText(g, a, f); else PaintImage(g, a, f);
                return;
            }
            int last = a.Length - 1, alpha = Math.Max(0, Math.Min(255, (int)f(last - 1))), p = kind == "Bezier" ? 8 : 4;
            bool fill = kind.StartsWith("Fill");
            g.SmoothingMode = a[last] == "True" ? SmoothingMode.AntiAlias : SmoothingMode.None;
            var color = kind == "TexturedLine" ? Color.Empty : Color.FromArgb(alpha, Ole(uint.Parse(a[last - 2])));
            using (var brush = kind == "TexturedLine" && ImageFile(a[last - 2]) is Image t ? new TextureBrush(WithAlpha(t, alpha, null)) : (Brush)new SolidBrush(color))
            using (var pen = new Pen(brush, fill ? 1 : f(p)) { DashStyle = fill ? DashStyle.Solid : (DashStyle)f(p + 1) })
                switch (kind)
                {
                    case "Line": case "TexturedLine": g.DrawLine(pen, f(0), f(1), f(2), f(3)); break;
                    case "Rectangle": g.DrawRectangle(pen, f(0), f(1), f(2), f(3)); break;
                    case "Ellipse": g.DrawEllipse(pen, f(0), f(1), f(2), f(3)); break;
                    case "Arc": g.DrawArc(pen, f(0), f(1), f(2), f(3), f(6), f(7)); break;
                    case "Pie": g.DrawPie(pen, f(0), f(1), f(2), f(3), f(6), f(7)); break;
                    case "Bezier": g.DrawBezier(pen, f(0), f(1), f(2), f(3), f(4), f(5), f(6), f(7)); break;
                    case "FillRectangle": g.FillRectangle(brush, f(0), f(1), f(2), f(3)); break;
                    case "FillEllipse": g.FillEllipse(brush, f(0), f(1), f(2), f(3)); break;
                    case "FillPie": g.FillPie(brush, f(0), f(1), f(2), f(3), f(4), f(5)); break;
                    default: throw new ArgumentException(kind);
                }
        }

        /// <summary>Text: x, y, text, anti-alias, alignment, font, size, colour, hatch style, hatch colours, texture, back, border.</summary>
        static void PaintText(Graphics g, string[] a, Func<int, float> f)
        {
            g.SmoothingMode = a[3] == "True" ? SmoothingMode.AntiAlias : SmoothingMode.None;
            var format = new StringFormat { Alignment = (StringAlignment)Math.Max(0, Math.Min(2, f(4))) };
            using (var path = new GraphicsPath())
            {
                path.AddString(a[2], new FontFamily(a[5]), (int)FontStyle.Regular, f(6) * 96 / 72, new PointF(f(0), f(1)), format);
                if (a[12] != "") using (var back = new SolidBrush(Ole(uint.Parse(a[12])))) g.FillRectangle(back, path.GetBounds());
                using (var brush = a[8] != "-1" ? new HatchBrush((HatchStyle)f(8), Ole(uint.Parse(a[9])), Ole(uint.Parse(a[10])))
                    : ImageFile(a[11]) is Image t ? new TextureBrush(t) : (Brush)new SolidBrush(Ole(uint.Parse(a[7]))))
                    g.FillPath(brush, path);
                if (a[13] != "") using (var pen = new Pen(Ole(uint.Parse(a[13])))) g.DrawPath(pen, path);
            }
        }

        /// <summary>Image: x, y, width and height (0 for its own), file or #handle, transparent colour, alpha, interpolation.</summary>
        static void PaintImage(Graphics g, string[] a, Func<int, float> f)
        {
            var src = a[4].StartsWith("#") ? FromHandle(int.Parse(a[4].Substring(1))) : ImageFile(a[4]);
            if (src == null) return;
            g.InterpolationMode = f(7) >= 0 && f(7) <= 7 ? (InterpolationMode)f(7) : InterpolationMode.Default;
            using (var img = WithAlpha(src, (int)f(6), Ole(uint.Parse(a[5]))))
                g.DrawImage(img, f(0), f(1), f(2) > 0 ? f(2) : src.Width, f(3) > 0 ? f(3) : src.Height);
        }

        static Image ImageFile(string path)
        {
            var bytes = ReadFile(path);
            try { return bytes == null ? null : Image.FromStream(new MemoryStream(bytes)); }
            catch (ArgumentException) { return null; }
        }

        static Bitmap WithAlpha(Image src, int alpha, Color? transparent)
        {
            var b = To32(src);
            var px = Argb(b);
            int key = transparent?.ToArgb() ?? 0;
            for (int i = 0; i < px.Length; i++)
                px[i] = transparent != null && (px[i] | unchecked((int)0xFF000000)) == key ? 0 : (int)((uint)px[i] >> 24) * Math.Max(0, Math.Min(255, alpha)) / 255 << 24 | px[i] & 0xFFFFFF;
            return FromArgb(px, b.Width, b.Height);
        }

        public void DrawArc(int iLeft, int iTop, int iWidth, int iHeight, short iPenWidth, short iDashStyle, double iStartAngle, double iSweepAngle, uint clrColor, short iAlpha, bool bAntiAlias) { AddOverlay("Arc", iLeft, iTop, iWidth, iHeight, iPenWidth, iDashStyle, iStartAngle, iSweepAngle, clrColor, iAlpha, bAntiAlias); }

        public void DrawBezier(int iLeft1, int iTop1, int iLeft2, int iTop2, int iLeft3, int iTop3, int iLeft4, int iTop4, short iPenWidth, short iDashStyle, uint clrColor, short iAlpha, bool bAntiAlias) { AddOverlay("Bezier", iLeft1, iTop1, iLeft2, iTop2, iLeft3, iTop3, iLeft4, iTop4, iPenWidth, iDashStyle, clrColor, iAlpha, bAntiAlias); }

        public void DrawEllipse(int iX, int iY, int iWidth, int iHeight, short iPenWidth, short iDashStyle, uint clrColor, short iAlpha, bool bAntiAlias) { AddOverlay("Ellipse", iX, iY, iWidth, iHeight, iPenWidth, iDashStyle, clrColor, iAlpha, bAntiAlias); }

        public void DrawFillEllipse(int iX, int iY, int iWidth, int iHeight, uint clrColor, short iAlpha, bool bAntiAlias) { AddOverlay("FillEllipse", iX, iY, iWidth, iHeight, clrColor, iAlpha, bAntiAlias); }

        public void DrawFillPie(int iLeft, int iTop, int iWidth, int iHeight, double iStartAngle, double iSweepAngle, uint clrColor, short iAlpha, bool bAntiAlias) { AddOverlay("FillPie", iLeft, iTop, iWidth, iHeight, iStartAngle, iSweepAngle, clrColor, iAlpha, bAntiAlias); }

        public void DrawFillRectangle(int iLeft, int iTop, int iWidth, int iHeight, uint clrColor, short iAlpha, bool bAntiAlias) { AddOverlay("FillRectangle", iLeft, iTop, iWidth, iHeight, clrColor, iAlpha, bAntiAlias); }

        public void DrawLine(int iLeft1, int iTop1, int iLeft2, int iTop2, short iPenWidth, short iDashStyle, uint clrColor, short iAlpha, bool bAntiAlias) { AddOverlay("Line", iLeft1, iTop1, iLeft2, iTop2, iPenWidth, iDashStyle, clrColor, iAlpha, bAntiAlias); }

        public void DrawPie(int iLeft, int iTop, int iWidth, int iHeight, short iPenWidth, short iDashStyle, double iStartAngle, double iSweepAngle, uint clrColor, short iAlpha, bool bAntiAlias) { AddOverlay("Pie", iLeft, iTop, iWidth, iHeight, iPenWidth, iDashStyle, iStartAngle, iSweepAngle, clrColor, iAlpha, bAntiAlias); }

        public void DrawRectangle(int iLeft, int iTop, int iWidth, int iHeight, short iPenWidth, short iDashStyle, uint clrColor, short iAlpha, bool bAntiAlias) { AddOverlay("Rectangle", iLeft, iTop, iWidth, iHeight, iPenWidth, iDashStyle, clrColor, iAlpha, bAntiAlias); }

        public void DrawTexturedLine(int iLeft1, int iTop1, int iLeft2, int iTop2, short iPenWidth, short iDashStyle, string strTextureFilePath, short iAlpha, bool bAntiAlias)
        {
            if (ImageFile(strTextureFilePath) != null) AddOverlay("TexturedLine", iLeft1, iTop1, iLeft2, iTop2, iPenWidth, iDashStyle, strTextureFilePath, iAlpha, bAntiAlias);
        }

        public void DrawImage(short iXPos, short iYPos, string strImageFile, uint clrTranColor, short iAlphaValue) { DrawImageEx(iXPos, iYPos, 0, 0, strImageFile, clrTranColor, iAlphaValue, -1); }

        public void DrawImageEx(short iXPos, short iYPos, short iWidth, short iHeight, string strImageFile, uint clrTranColor, short iAlphaValue, short iInterpolationMode)
        {
            if (ImageFile(strImageFile) != null) AddOverlay("Image", iXPos, iYPos, iWidth, iHeight, strImageFile, clrTranColor, iAlphaValue, iInterpolationMode);
        }

        public void DrawImageHBITMAP(short iXPos, short iYPos, int hBitmapHandle, uint clrTranColor, short iAlphaValue)
        {
            if (FromHandle(hBitmapHandle) != null) AddOverlay("Image", iXPos, iYPos, 0, 0, "#" + hBitmapHandle, clrTranColor, iAlphaValue, -1);
        }

        public void DrawText(short iXPos, short iYPos, string strText, bool bAntiAlias)
        {
            AddOverlay("Text", iXPos, iYPos, strText, bAntiAlias, textAlignment, Font.FontFamily.Name, Font.SizeInPoints, (uint)ColorTranslator.ToOle(ForeColor), textFill[0], textFill[1], textFill[2], textFill[3], textBack, textBorder);
        }

        /// <summary>0 left, 1 centre, 2 right of the text's x position.</summary>
        public void DrawTextAlignment(short iAlignment) { textAlignment = iAlignment; }

        public void SetHashBrushValue(short iBrushStyle, uint clrForeColor, uint clrBackColor) { textFill = new object[] { iBrushStyle, clrForeColor, clrBackColor, "" }; }

        public void SetTextureBrushImage(string strImage) { textFill = new object[] { -1, 0, 0, ImageFile(strImage) == null ? "" : strImage }; }

        public void SetOutlineTextBackColor(uint clrBack) { textBack = clrBack; }

        public void SetOutlineTextBorderColor(uint clrBorder) { textBorder = clrBorder; }

        public void ClearDrawArc() { ClearKind("Arc"); }
        public void ClearDrawBezier() { ClearKind("Bezier"); }
        public void ClearDrawEllipse() { ClearKind("Ellipse"); }
        public void ClearDrawFillEllipse() { ClearKind("FillEllipse"); }
        public void ClearDrawFillPie() { ClearKind("FillPie"); }
        public void ClearDrawFillRectangle() { ClearKind("FillRectangle"); }
        public void ClearDrawLine() { ClearKind("Line"); }
        public void ClearDrawPie() { ClearKind("Pie"); }
        public void ClearDrawRectangle() { ClearKind("Rectangle"); }
        public void ClearDrawTexturedLine() { ClearKind("TexturedLine"); }
        public void ClearDrawText() { ClearKind("Text"); }
        public void ClearDrawImage() { ClearKind("Image"); }

        public bool ClearDrawArcByIndex(short iIndex) { return ClearAt("Arc", iIndex); }
        public bool ClearDrawBezierByIndex(short iIndex) { return ClearAt("Bezier", iIndex); }
        public bool ClearDrawEllipseByIndex(short iIndex) { return ClearAt("Ellipse", iIndex); }
        public bool ClearDrawFillEllipseByIndex(short iIndex) { return ClearAt("FillEllipse", iIndex); }
        public bool ClearDrawFillPieByIndex(short iIndex) { return ClearAt("FillPie", iIndex); }
        public bool ClearDrawFillRectangleByIndex(short iIndex) { return ClearAt("FillRectangle", iIndex); }
        public bool ClearDrawLineByIndex(short iIndex) { return ClearAt("Line", iIndex); }
        public bool ClearDrawPieByIndex(short iIndex) { return ClearAt("Pie", iIndex); }
        public bool ClearDrawRectangleByIndex(short iIndex) { return ClearAt("Rectangle", iIndex); }
        public bool ClearDrawTexturedLineByIndex(short iIndex) { return ClearAt("TexturedLine", iIndex); }
        public bool ClearDrawTextByIndex(short iIndex) { return ClearAt("Text", iIndex); }
        public bool ClearDrawImageByIndex(short iIndex) { return ClearAt("Image", iIndex); }

        public short GetCountDrawArc() { return CountOf("Arc"); }
        public short GetCountDrawBezier() { return CountOf("Bezier"); }
        public short GetCountDrawEllipse() { return CountOf("Ellipse"); }
        public short GetCountDrawFillEllipse() { return CountOf("FillEllipse"); }
        public short GetCountDrawFillPie() { return CountOf("FillPie"); }
        public short GetCountDrawFillRectangle() { return CountOf("FillRectangle"); }
        public short GetCountDrawLine() { return CountOf("Line"); }
        public short GetCountDrawPie() { return CountOf("Pie"); }
        public short GetCountDrawRectangle() { return CountOf("Rectangle"); }
        public short GetCountDrawTexturedLine() { return CountOf("TexturedLine"); }
        public short GetCountDrawText() { return CountOf("Text"); }
        public short GetCountDrawImage() { return CountOf("Image"); }

        public bool SaveAnn2TextFile(string strTIFFfile, int iPageNo, string strOutputTextFile)
        {
            var lines = new[] { Uri.EscapeDataString(strTIFFfile ?? "") + "\t" + iPageNo }.Concat(overlays.Select(o => string.Join("\t", new[] { o.Key }.Concat(o.Value).Select(Uri.EscapeDataString))));
            try { File.WriteAllLines(strOutputTextFile, lines); return true; }
            catch (Exception e) when (e is IOException || e is ArgumentException || e is UnauthorizedAccessException) { return false; }
        }

        public bool AddAnnFromTextFile(string strTIFFfile, int iPageNo, string strAnnTextFile)
        {
            var bytes = ReadFile(strAnnTextFile);
            var items = bytes == null ? null : new StreamReader(new MemoryStream(bytes)).ReadToEnd().Split('\n').Skip(1).Where(l => l.Trim() != "")
                .Select(l => l.TrimEnd('\r').Split('\t').Select(Uri.UnescapeDataString).ToArray()).ToList();
            try { using (var g = Graphics.FromImage(new Bitmap(1, 1))) items?.ForEach(o => PaintOverlay(g, o[0], o.Skip(1).ToArray())); }
            catch (SystemException) { return false; }
            if (items == null || LoadMultiPage(strTIFFfile, (short)iPageNo) != 0) return false;
            items.ForEach(o => AddOverlay(o[0], o.Skip(1).ToArray<object>()));
            return true;
        }
    }
}
