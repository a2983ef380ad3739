// Stand-in for the native image viewer control, which cannot be had here: the members whose
// open issue has not landed yet. Each one throws until its issue gives it a body.
namespace SCRIBBLELib
{
    using System;

    public partial class ImageViewer
    {
        public bool TIFF2Docx(string strSourceFile, string strOutputDocxFile) { throw new NotImplementedException(); }
        public bool DocxAddChar(short iPageNo, string strChar, int iCol, int iRow, string strFontName, short iFontSize, short iBgColorR, short iBgColorG, short iBgColorB, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline) { throw new NotImplementedException(); }
        public bool DocxCreateFile(string strDocxFile) { throw new NotImplementedException(); }
        public bool DocxAddImage(string strImageFile) { throw new NotImplementedException(); }
        public bool DocxTIFF2Docx(string strSourceImage, string strOutputDocx) { throw new NotImplementedException(); }
        public bool DocxPDF2Docx(string strSourceImage, string strOutputDocx) { throw new NotImplementedException(); }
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
