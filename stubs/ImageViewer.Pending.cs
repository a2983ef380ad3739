// Stand-in for the native image viewer control, which cannot be had here: the members whose
// open issue has not landed yet. Each one throws until its issue gives it a body.
namespace SCRIBBLELib
{
    using System;

    public partial class ImageViewer
    {
        public int OCRGetRecognizedCharBottom(int iCharIndex) { throw new NotImplementedException(); }
        public int OCRGetRecognizedCharCode(int iCharIndex) { throw new NotImplementedException(); }
        public int OCRGetRecognizedCharConfidence(int iCharIndex) { throw new NotImplementedException(); }
        public int OCRGetRecognizedCharCount() { throw new NotImplementedException(); }
        public int OCRGetRecognizedCharLeft(int iCharIndex) { throw new NotImplementedException(); }
        public int OCRGetRecognizedCharLine(int iCharIndex) { throw new NotImplementedException(); }
        public int OCRGetRecognizedCharRight(int iCharIndex) { throw new NotImplementedException(); }
        public int OCRGetRecognizedCharSpaces(int iCharIndex) { throw new NotImplementedException(); }
        public int OCRGetRecognizedCharTop(int iCharIndex) { throw new NotImplementedException(); }
        public string OCRGetRecognizedText() { throw new NotImplementedException(); }
        public bool OCRIsRecognizing() { throw new NotImplementedException(); }
        public bool OCRSaveRecognizedText(string strTextFile) { throw new NotImplementedException(); }
        public void OCRSetRect(int iLeft, int iTop, int iWidth, int iHeight) { throw new NotImplementedException(); }
        public short OCRStartScan(short iDictionaryType, string strDictionaryPath) { throw new NotImplementedException(); }
        public void OCRStopScan() { throw new NotImplementedException(); }
        public short OCR2SearchableMultipagePDF(string strPDFFile, short iDictionaryType, string strDictionaryPath) { throw new NotImplementedException(); }
        public short OCR2SearchablePDF(string strPDFFile, short iDictionaryType, string strDictionaryPath) { throw new NotImplementedException(); }
        public string BarCodeGetType(short iIndex) { throw new NotImplementedException(); }
        public short BarCodeReadFullPage() { throw new NotImplementedException(); }
        public string BarCodeGetValue(short iIndex) { throw new NotImplementedException(); }
        public short BarCodeReadByZone(int iLeft, int iTop, int iWidth, int iHeight) { throw new NotImplementedException(); }
        public short BarCodeGetScore(short iIndex) { throw new NotImplementedException(); }
        public void OCRScanTextAsync(bool bAsync) { throw new NotImplementedException(); }
        public void BarCodeWriterSetValue(string strValue) { throw new NotImplementedException(); }
        public void BarCodeWriterSetStandard(short iIndex) { throw new NotImplementedException(); }
        public void BarCodeWriterFitToRect(bool bFit) { throw new NotImplementedException(); }
        public void BarCodeWriterShowText(bool bShow) { throw new NotImplementedException(); }
        public void BarCodeWriterSetFontSize(short iFontSize) { throw new NotImplementedException(); }
        public void BarCodeWriterLeftTopPos(int iLeft, int iTop) { throw new NotImplementedException(); }
        public void BarCodeWriterShowCheckDigit(bool bShow) { throw new NotImplementedException(); }
        public void BarCodeWriterSetHeight(int iHeight) { throw new NotImplementedException(); }
        public void BarCodeWriterSetOutputArea(int iWidth, int iHeight) { throw new NotImplementedException(); }
        public int BarCodeWriterSaveHBITMAP() { throw new NotImplementedException(); }
        public string BarCodeWriterGetErrorMessage() { throw new NotImplementedException(); }
        public short BarCodeWriterSave(string strFileName, string strFileType) { throw new NotImplementedException(); }
        public short BarCodeWriterPreview() { throw new NotImplementedException(); }
        public bool TIFF2Docx(string strSourceFile, string strOutputDocxFile) { throw new NotImplementedException(); }
        public bool DocxAddChar(short iPageNo, string strChar, int iCol, int iRow, string strFontName, short iFontSize, short iBgColorR, short iBgColorG, short iBgColorB, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline) { throw new NotImplementedException(); }
        public bool DocxCreateFile(string strDocxFile) { throw new NotImplementedException(); }
        public bool DocxAddImage(string strImageFile) { throw new NotImplementedException(); }
        public bool DocxTIFF2Docx(string strSourceImage, string strOutputDocx) { throw new NotImplementedException(); }
        public bool DocxPDF2Docx(string strSourceImage, string strOutputDocx) { throw new NotImplementedException(); }
        public short OCR2SearchableTextFile(string strTextFile, short iDictionaryType, string strDictionaryPath) { throw new NotImplementedException(); }
        public short OCRTextFile2SearchablePDF(string strTextFile, string strPDFFile) { throw new NotImplementedException(); }
        public void QRWriterSave(string strFileName, string strFileType, string strValue, int ieccLevel, int iVersion, int iBorderWidth, uint clrFg, uint clrBg, double iScale) { throw new NotImplementedException(); }
        public int QRWriterSaveHBITMAP(string strValue, int ieccLevel, int iVersion, int iBorderWidth, uint clrFg, uint clrBg, double iScale) { throw new NotImplementedException(); }
        public short BarCodeReadPDFImageCount(short iPage) { throw new NotImplementedException(); }
        public short BarCodeReadPDFOpen(string strPDFFile) { throw new NotImplementedException(); }
        public void BarCodeReadPDFClose() { throw new NotImplementedException(); }
        public short BarCodeReadPDFScan(short iPage, short iImageIndex) { throw new NotImplementedException(); }
        public bool PPTXAddImage(short iSlideNo, string strSourceImage) { throw new NotImplementedException(); }
        public bool PPTXCreate(string strOutputPPTXFile) { throw new NotImplementedException(); }
        public bool PPTXAddText(short iSlideNo, string strText, short iCol, short iRow, string strFontName, short iFontSize, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline) { throw new NotImplementedException(); }
        public void PPTXSetBgColor(short iSlideNo, short iBgColorR, short iBgColorG, short iBgColorB) { throw new NotImplementedException(); }
        public void PPTXAddBulletList(short iSlideNo, string strTextListDelimitComma, short iStartRow, string strFontName, short iFontSize, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline) { throw new NotImplementedException(); }
        public void PPTXSetSlideDelay(short iSlideNo, short iWaitSecond) { throw new NotImplementedException(); }
        public void PPTXReset() { throw new NotImplementedException(); }
        public bool PPTXAddTitle(short iSlideNo, string strText, string strFontName, short iFontSize, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline) { throw new NotImplementedException(); }
    }
}
