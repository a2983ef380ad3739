// Stand-in for the native image viewer control, which cannot be had here: reading barcodes from the
// held image or from the images in a PDF, and writing barcodes and QR codes, with ZXing.Net.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using ZXing;
    using ZXing.Common;
    using ZXing.QrCode;
    using ZXing.QrCode.Internal;
    using ZXing.Rendering;

    public partial class ImageViewer
    {
        /// <summary>The standards BarCodeWriterSetStandard numbers, from 0.</summary>
        static readonly BarcodeFormat[] standards = { BarcodeFormat.CODE_128, BarcodeFormat.CODE_39, BarcodeFormat.CODE_93, BarcodeFormat.EAN_13, BarcodeFormat.EAN_8, BarcodeFormat.UPC_A, BarcodeFormat.UPC_E, BarcodeFormat.ITF, BarcodeFormat.CODABAR };

        Result[] barcodes = new Result[0];
        UglyToad.PdfPig.PdfDocument barcodePdf;
        string barcodeValue = "", barcodeError = "";
        BarcodeFormat barcodeFormat = BarcodeFormat.CODE_128;
        bool barcodeFit, barcodeText = true, barcodeCheckDigit = true;
        int barcodeFontSize = 10, barcodeHeight = 80;
        Point barcodePos;
        Size barcodeArea;

        /// <summary>Every barcode found in the image, kept for the getters; their count.</summary>
        short ReadBarcodes(Bitmap image)
        {
            if (image == null) return -1;
            var reader = new BarcodeReader { AutoRotate = true, Options = { TryHarder = true } };
            barcodes = reader.DecodeMultiple(image) ?? new Result[0];
            return (short)barcodes.Length;
        }

        public short BarCodeReadFullPage() { return ReadBarcodes(Composite()); }

        public short BarCodeReadByZone(int iLeft, int iTop, int iWidth, int iHeight)
        {
            var zone = Rectangle.Intersect(new Rectangle(iLeft, iTop, iWidth, iHeight), new Rectangle(Point.Empty, Current?.Size ?? Size.Empty));
            return zone.Width > 0 && zone.Height > 0 ? ReadBarcodes(Composite().Clone(zone, Current.PixelFormat)) : (short)-1;
        }

        Result Barcode(short index) { return index >= 0 && index < barcodes.Length ? barcodes[index] : null; }

        /// <summary>ZXing's name of the standard, such as EAN_13.</summary>
        public string BarCodeGetType(short iIndex) { return Barcode(iIndex)?.BarcodeFormat.ToString() ?? ""; }

        public string BarCodeGetValue(short iIndex) { return Barcode(iIndex)?.Text ?? ""; }

        /// <summary>ZXing only returns codes whose check passed, so a code read scores 100; -1 for no code.</summary>
        public short BarCodeGetScore(short iIndex) { return (short)(Barcode(iIndex) == null ? -1 : 100); }

        /// <summary>The PDF's page count, or -1.</summary>
        public short BarCodeReadPDFOpen(string strPDFFile)
        {
            BarCodeReadPDFClose();
            barcodePdf = OpenPig(ReadFile(strPDFFile));
            return (short)(barcodePdf?.NumberOfPages ?? -1);
        }

        List<UglyToad.PdfPig.Content.IPdfImage> PdfImages(short page)
        {
            return barcodePdf != null && page >= 1 && page <= barcodePdf.NumberOfPages ? barcodePdf.GetPage(page).GetImages().ToList() : null;
        }

        public short BarCodeReadPDFImageCount(short iPage) { return (short)(PdfImages(iPage)?.Count ?? -1); }

        /// <summary>Reads the page's image at the index (from 0).</summary>
        public short BarCodeReadPDFScan(short iPage, short iImageIndex)
        {
            var img = PdfImages(iPage)?.ElementAtOrDefault(iImageIndex);
            if (img == null) return -1;
            var bytes = img.TryGetPng(out var png) ? png : img.RawMemory.ToArray();
            try { return ReadBarcodes(new Bitmap(new System.IO.MemoryStream(bytes))); }
            catch (ArgumentException) { return -1; }
        }

        public void BarCodeReadPDFClose()
        {
            barcodePdf?.Dispose();
            barcodePdf = null;
        }

        public void BarCodeWriterSetValue(string strValue) { barcodeValue = strValue ?? ""; }

        /// <summary>0 Code 128, 1 Code 39, 2 Code 93, 3 EAN-13, 4 EAN-8, 5 UPC-A, 6 UPC-E, 7 ITF, 8 Codabar.</summary>
        public void BarCodeWriterSetStandard(short iIndex) { barcodeFormat = standards[Math.Max(0, Math.Min((int)iIndex, standards.Length - 1))]; }

        /// <summary>Stretches the barcode over the whole output area.</summary>
        public void BarCodeWriterFitToRect(bool bFit) { barcodeFit = bFit; }
        public void BarCodeWriterShowText(bool bShow) { barcodeText = bShow; }
        public void BarCodeWriterSetFontSize(short iFontSize) { barcodeFontSize = iFontSize; }
        public void BarCodeWriterLeftTopPos(int iLeft, int iTop) { barcodePos = new Point(iLeft, iTop); }
        /// <summary>Held only: the text ZXing draws always shows every digit encoded.</summary>
        public void BarCodeWriterShowCheckDigit(bool bShow) { barcodeCheckDigit = bShow; }
        public void BarCodeWriterSetHeight(int iHeight) { barcodeHeight = iHeight; }
        /// <summary>The size of the image written; empty for the barcode's own size.</summary>
        public void BarCodeWriterSetOutputArea(int iWidth, int iHeight) { barcodeArea = new Size(iWidth, iHeight); }

        /// <summary>The barcode the settings describe, placed in the output area; null, with the reason kept, when the standard refuses the value.</summary>
        Bitmap BarcodeImage()
        {
            var writer = new BarcodeWriter
            {
                Format = barcodeFormat,
                Options = new EncodingOptions { Height = barcodeHeight, Margin = 0, PureBarcode = !barcodeText },
                Renderer = new BitmapRenderer { TextFont = new Font("DejaVu Sans", barcodeFontSize) }
            };
            Bitmap code;
            try { code = writer.Write(barcodeValue); }
            catch (ArgumentException e) { barcodeError = e.Message; return null; }
            barcodeError = "";
            if (barcodeArea.Width <= 0 || barcodeArea.Height <= 0) return code;
            var b = new Bitmap(barcodeArea.Width, barcodeArea.Height);
            using (var g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.InterpolationMode = InterpolationMode.NearestNeighbor;
                if (barcodeFit) g.DrawImage(code, 0, 0, b.Width, b.Height);
                else g.DrawImage(code, barcodePos.X, barcodePos.Y, code.Width, code.Height);
            }
            return b;
        }

        public short BarCodeWriterSave(string strFileName, string strFileType) { return Write(BarcodeImage(), strFileName, strFileType); }

        public int BarCodeWriterSaveHBITMAP() { return AddHandle(BarcodeImage()); }

        public short BarCodeWriterPreview()
        {
            var b = BarcodeImage();
            return (short)(b != null && Show(new List<Bitmap> { b }, 1) ? 0 : -1);
        }

        public string BarCodeWriterGetErrorMessage() { return barcodeError; }

        /// <summary>Levels 0 to 3 are L, M, Q and H; version 0 picks the smallest that holds the value; each module is
        /// scale pixels wide. Null when the value doesn't fit.</summary>
        static Bitmap QrImage(string value, int ecc, int version, int border, uint fg, uint bg, double scale)
        {
            var levels = new[] { ErrorCorrectionLevel.L, ErrorCorrectionLevel.M, ErrorCorrectionLevel.Q, ErrorCorrectionLevel.H };
            var options = new QrCodeEncodingOptions { ErrorCorrection = levels[Math.Max(0, Math.Min(ecc, 3))], Margin = border, Width = 1, Height = 1 };
            if (version > 0) options.QrVersion = version;
            var writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = options, Renderer = new BitmapRenderer { Foreground = Ole(fg), Background = Ole(bg) } };
            Bitmap code;
            try { code = writer.Write(value ?? ""); }
            catch (Exception e) when (e is ArgumentException || e is WriterException) { return null; }
            var b = new Bitmap(Math.Max(1, (int)Math.Round(code.Width * scale)), Math.Max(1, (int)Math.Round(code.Height * scale)));
            using (var g = Graphics.FromImage(b))
            {
                g.InterpolationMode = InterpolationMode.NearestNeighbor;
                g.PixelOffsetMode = PixelOffsetMode.Half;
                g.DrawImage(code, 0, 0, b.Width, b.Height);
            }
            return b;
        }

        public void QRWriterSave(string strFileName, string strFileType, string strValue, int ieccLevel, int iVersion, int iBorderWidth, uint clrFg, uint clrBg, double iScale)
        {
            Write(QrImage(strValue, ieccLevel, iVersion, iBorderWidth, clrFg, clrBg, iScale), strFileName, strFileType);
        }

        public int QRWriterSaveHBITMAP(string strValue, int ieccLevel, int iVersion, int iBorderWidth, uint clrFg, uint clrBg, double iScale)
        {
            return AddHandle(QrImage(strValue, ieccLevel, iVersion, iBorderWidth, clrFg, clrBg, iScale));
        }
    }
}
