/*
 * Declares the managed side of a COM dispatch interface that a host uses to drive an image viewer
 * control. No member has a managed body: the runtime turns each call into an IDispatch::Invoke
 * using the member's DispId and marshals arguments as BSTRs, VARIANTs or interface pointers. Many
 * calls pass no file or object at all, so they work on state the control keeps between calls: the
 * current image or document, a list of TIFF names, drawn overlay shapes, OCR and barcode results,
 * form fields, and Word, PowerPoint and PDF documents under construction. Such groups follow an
 * order that the signatures imply: a load, create or open call, then calls that use the held
 * state, then a save, write, clear or close call. Colors come either as one OLE_COLOR uint or as
 * separate red, green and blue shorts, depending on the call.
 */
namespace SCRIBBLELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes the runtime treat the interface as the one the control
    /// registers under that IID, so the Guid must stay exactly as written or casting the control's
    /// object to this type fails. InterfaceIsIDispatch means no call goes through a vtable slot;
    /// each member's DispId is handed to IDispatch::Invoke instead. The order of members here
    /// therefore has no effect, but every DispId must match the control's. FHidden hides the
    /// interface in type browsers, and FDispatchable records that it derives from IDispatch.
    /// </summary>
    [ComImport, Guid("C9460281-3EED-11D0-A647-00A0C91EF7B9"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DImageViewer
    {
        /// <summary>
        /// Every member carries the same MethodImpl flags: InternalCall with MethodCodeType.Runtime
        /// tells the runtime to supply the call, so no body is written here. The DispIds rise one
        /// at a time from 92 on this member to 0x184 on the last, written sometimes in decimal and
        /// sometimes in hex (100 is 0x64, 110 is 0x6e, 300 is 0x12c). When adding a member, compare
        /// the numeric value, not its spelling, with the ones already taken.
        /// </summary>
        [DispId(92), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Rotate90();
        /// <summary>
        /// Returns a short status rather than a bool, like the other file writers SaveBySize,
        /// Crop2ImageFile, CreateThumbnail, ExportTIF and BarCodeWriterSave; the signature does not
        /// say which codes mean success. The file type is a second BSTR, separate from the file
        /// name, so the extension in the name and the type string are two independent inputs that
        /// the caller must keep in agreement.
        /// </summary>
        [DispId(0x5d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short Save([MarshalAs(UnmanagedType.BStr)] string strFileName, [MarshalAs(UnmanagedType.BStr)] string strFileType);
        /// <summary>
        /// Both scroll getters return shorts and SetScrollBarPos takes shorts, so positions stay
        /// within -32768..32767. A pair read from the getters can go straight back in as x and y:
        /// reading 120 and 45 and then calling SetScrollBarPos(120, 45) passes the same values the
        /// control reported.
        /// </summary>
        [DispId(0x5e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetHorzScrollBarPos();
        [DispId(0x5f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetVertScrollBarPos();
        [DispId(0x60), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetScrollBarPos(short x, short y);
        /// <summary>
        /// PrintImage takes only a bool and has no printer argument, while PrintImage2Printer names
        /// the printer as a BSTR. Both return a short status, so code that moves between them keeps
        /// the same result type.
        /// </summary>
        [DispId(0x61), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PrintImage(bool bShow);
        /// <summary>
        /// An OLE_COLOR arrives as a uint whose low three bytes hold red, green and blue, starting
        /// from the least significant byte: pure red is 0x000000FF, pure blue is 0x00FF0000, and
        /// grey 128,128,128 is 0x00808080. A high byte of 0x80 marks a system color index instead.
        /// From System.Drawing.Color, use (uint)ColorTranslator.ToOle(c), which gives this layout,
        /// not Color.ToArgb, whose 0xAARRGGBB order would swap red and blue.
        /// </summary>
        [DispId(0x62), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetBackgroundColor([ComAliasName("stdole.OLE_COLOR")] uint bgColor);
        [DispId(0x63), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Redraw();
        /// <summary>
        /// Page numbers are shorts here and in GetTotalPage, GetCurrentPage, DrawPageOnly,
        /// LoadImageFromURL and the TIF calls, which caps them at 32767. SaveAnn2TextFile,
        /// AddAnnFromTextFile, PDFExtractText and the PDFDraw calls take int page numbers instead,
        /// so a value moved from one family to the other needs an explicit cast to short.
        /// </summary>
        [DispId(100), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short LoadMultiPage([MarshalAs(UnmanagedType.BStr)] string strFileName, short iPage);
        [DispId(0x65), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetTotalPage();
        /// <summary>
        /// Width and height are shorts, so the largest size this call can request is 32767 by 32767
        /// pixels. Save, by contrast, has no size arguments and leaves dimensions to the control.
        /// </summary>
        [DispId(0x66), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short SaveBySize([MarshalAs(UnmanagedType.BStr)] string strFileName, [MarshalAs(UnmanagedType.BStr)] string strFileType, short iUserWidth, short iUserHeight);
        [DispId(0x67), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Rotate180();
        /// <summary>
        /// The result is marshaled as a COM interface pointer exposed as stdole.StdPicture.
        /// ImportFromPictureBox accepts the same type, so a picture taken out of one viewer can be
        /// handed to another without writing a file in between.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture Copy2PictureBox();
        /// <summary>
        /// The bitmap handle comes back as a 32-bit int, the same type that DrawImageHBITMAP and
        /// DeleteBitmapHandle accept and that Crop2HBITMAP, BarCodeWriterSaveHBITMAP and
        /// QRWriterSaveHBITMAP return, so these values pass between those calls with no conversion.
        /// For GDI+ use in managed code, widen it first, as in Image.FromHbitmap(new IntPtr(h)).
        /// </summary>
        [DispId(0x69), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Copy2HBITMAP();
        [DispId(0x6a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Copy2Clipboard();
        [DispId(0x6b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PrintImage2Printer([MarshalAs(UnmanagedType.BStr)] string strPrintName);
        /// <summary>
        /// AddTIF, GetTIFCount, GetTIFFileName, RemoveTIF, RemoveAllTIF and SaveTIF share a list of
        /// file names that the control holds. Names go in as strings and are read or removed by a
        /// short index bounded by GetTIFCount. SaveTIF takes only the output name, so what it
        /// writes comes from that list as it stands at the time of the call.
        /// </summary>
        [DispId(0x6c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AddTIF([MarshalAs(UnmanagedType.BStr)] string strFileName);
        [DispId(0x6d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveTIF([MarshalAs(UnmanagedType.BStr)] string strFileName);
        [DispId(110), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetTIFCount();
        [DispId(0x6f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string GetTIFFileName(short iIndex);
        [DispId(0x70), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool RemoveTIF(short iIndex);
        [DispId(0x71), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAllTIF();
        /// <summary>
        /// Source and destination are both named by path, so this conversion works from a file on
        /// disk. SavePDF instead takes only an output path and writes from what the viewer holds.
        /// </summary>
        [DispId(0x72), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short Image2PDF([MarshalAs(UnmanagedType.BStr)] string strSourceFile, [MarshalAs(UnmanagedType.BStr)] string strPDFFile);
        [DispId(0x73), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Rotate270();
        /// <summary>
        /// Rotate90, Rotate180 and Rotate270 take no argument, while Rotate takes the amount as a
        /// short. RotateAt takes a double angle plus three short color components, which allows
        /// fractional angles that this call cannot express.
        /// </summary>
        [DispId(0x74), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Rotate(short iValue);
        [DispId(0x75), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PasteFromClipboard();
        /// <summary>
        /// The brush style is a short and both colors are OLE_COLOR values, so a foreground of red
        /// and a background of white are 0x000000FF and 0x00FFFFFF. The call returns nothing, and
        /// it only supplies values; the outline-text and texture setters that follow work the same
        /// way.
        /// </summary>
        [DispId(0x76), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetHashBrushValue(short iBrushStyle, [ComAliasName("stdole.OLE_COLOR")] uint clrForeColor, [ComAliasName("stdole.OLE_COLOR")] uint clrBackColor);
        [DispId(0x77), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetOutlineTextBackColor([ComAliasName("stdole.OLE_COLOR")] uint clrBack);
        [DispId(120), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetOutlineTextBorderColor([ComAliasName("stdole.OLE_COLOR")] uint clrBorder);
        [DispId(0x79), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetTextureBrushImage([MarshalAs(UnmanagedType.BStr)] string strImage);
        /// <summary>
        /// ReadBinary and WriteBinary pass their argument as a bare IUnknown, so any COM object, or
        /// a managed object exposed through a COM callable wrapper, compiles here. The signature
        /// fixes no richer interface, so the object's type is checked by the control at run time,
        /// not by C#.
        /// </summary>
        [DispId(0x7a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ReadBinary([MarshalAs(UnmanagedType.IUnknown)] object pField);
        [DispId(0x7b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool WriteBinary([MarshalAs(UnmanagedType.IUnknown)] object pField);
        [DispId(0x7c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ImportFromPictureBox([MarshalAs(UnmanagedType.Interface)] stdole.StdPicture pic);
        [DispId(0x7d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddBorder(short iBorderWidth, [ComAliasName("stdole.OLE_COLOR")] uint clrBorder);
        [DispId(0x7e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddGradientBorder(short iBorderWidth, [ComAliasName("stdole.OLE_COLOR")] uint clrColor1, [ComAliasName("stdole.OLE_COLOR")] uint clrColor2, short iGradientMode);
        /// <summary>
        /// The Exif tag count is a short, and names and values are read with the same short index,
        /// so a loop from the first index to the count reads matching name and value pairs.
        /// SetExifStringValue finds its tag by name rather than by index, and both its tag and its
        /// value are strings.
        /// </summary>
        [DispId(0x7f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetExifTagsCount();
        [DispId(0x80), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string GetExifTagsName(short index);
        [DispId(0x81), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string GetExifTagsValue(short index);
        [DispId(130), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InvertColor();
        [DispId(0x83), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetExifStringValue([MarshalAs(UnmanagedType.BStr)] string strTagName, [MarshalAs(UnmanagedType.BStr)] string strValue);
        /// <summary>
        /// Brightness, Hue and Ligthness take one short per color channel, in red, green, blue
        /// order. Contrast and Saturation take a single short, and Gamma takes a double, which is
        /// the only filter strength here that can be fractional.
        /// </summary>
        [DispId(0x84), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Brightness(short iRed, short iGreen, short iBlue);
        [DispId(0x85), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Contrast(short iValue);
        [DispId(0x86), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Saturation(short iValue);
        [DispId(0x87), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Hue(short iRed, short iGreen, short iBlue);
        [DispId(0x88), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Gamma(double iValue);
        [DispId(0x89), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Ligthness(short iRed, short iGreen, short iBlue);
        [DispId(0x8a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeSaturation();
        [DispId(0x8b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Sharpen();
        [DispId(140), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AntiNoise(short iValue);
        [DispId(0x8d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Diffuse(short iValue);
        /// <summary>
        /// The argument order varies across these filters: Emboss takes the strength and then the
        /// direction, Mosaic takes the type and then the strength, and Noise takes the strength and
        /// then the type. All of them are shorts, so a swapped pair still compiles; named
        /// arguments, as in Mosaic(iType: 1, iValue: 8), keep the order explicit.
        /// </summary>
        [DispId(0x8e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Emboss(short iValue, short iDirection);
        [DispId(0x8f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Mosaic(short iType, short iValue);
        [DispId(0x90), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Monochrome(short iBrightness, [ComAliasName("stdole.OLE_COLOR")] uint clrColor1, [ComAliasName("stdole.OLE_COLOR")] uint clrColor2);
        /// <summary>
        /// The two radii and the centre point are all shorts, in the order radius, radius, x, y, so
        /// a call like FocalBW(50, 150, 200, 120) passes 50 and 150 as radii and (200, 120) as the
        /// point.
        /// </summary>
        [DispId(0x91), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FocalBW(short iRadius1, short iRadius2, short iX, short iY);
        [DispId(0x92), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SharpenEdge(short iValue);
        [DispId(0x93), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Twirl(short iDegress);
        [DispId(0x94), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Noise(short iValue, short iType);
        /// <summary>
        /// VScroll and HScroll take a single short code rather than a position. To move to a known
        /// position, SetScrollBarPos is the call that takes coordinates, and the two position
        /// getters read the result back.
        /// </summary>
        [DispId(0x95), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void VScroll(short iSBCode);
        [DispId(150), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void HScroll(short iSBCode);
        /// <summary>
        /// Combines a size given in shorts with a background OLE_COLOR and, like Save, takes the
        /// file type as its own string. It returns a short status.
        /// </summary>
        [DispId(0x97), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short CreateThumbnail([MarshalAs(UnmanagedType.BStr)] string strFileName, [MarshalAs(UnmanagedType.BStr)] string strFileType, short iThumbnailWidth, short iThumbnailHeight, [ComAliasName("stdole.OLE_COLOR")] uint clrBackColor);
        /// <summary>
        /// The stream travels as a bare IUnknown, like the ReadBinary argument. LoadFromByteArray
        /// and LoadImageFromURL load the same viewer from a byte VARIANT and from a URL with a
        /// short page number.
        /// </summary>
        [DispId(0x98), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool LoadFromStream([MarshalAs(UnmanagedType.IUnknown)] object pStream);
        [DispId(0x99), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool LoadImageFromURL([MarshalAs(UnmanagedType.BStr)] string strURL, short iPageNo);
        [DispId(0x9a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ZoomIn();
        [DispId(0x9b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ZoomOut();
        /// <summary>
        /// The four values come back through ref parameters, which the dispatch call passes by
        /// reference so the control can overwrite the caller's variables. C# needs them initialized
        /// first: int l = 0, t = 0, w = 0, h = 0; GetSelectionRect(ref l, ref t, ref w, ref h). The
        /// order left, top, width, height matches DrawSelectionRect, OCRSetRect and
        /// BarCodeReadByZone, so a rectangle read here passes to them unchanged.
        /// </summary>
        [DispId(0x9c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetSelectionRect(ref int iLeft, ref int iTop, ref int iWidth, ref int iHeight);
        /// <summary>
        /// Crop, Crop2ImageFile, Crop2HBITMAP and Crop2Clipboard take no rectangle, so the region
        /// they use is held by the control between calls, not passed in. The results differ in
        /// type: bool here, a short status for the file, an int handle for the bitmap, and a bool
        /// for the clipboard.
        /// </summary>
        [DispId(0x9d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Crop();
        [DispId(0x9e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short Crop2ImageFile([MarshalAs(UnmanagedType.BStr)] string strFileName, [MarshalAs(UnmanagedType.BStr)] string strFileType);
        [DispId(0x9f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Crop2HBITMAP();
        [DispId(160), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Crop2Clipboard();
        /// <summary>
        /// TIFDeletePage, TIFAddPage and TIFSwap name only a source file and no output, unlike
        /// TIFMerge and TIFSplit. The named source is therefore the only file their arguments offer
        /// for the result, so copy it first if the original must be kept.
        /// </summary>
        [DispId(0xa1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool TIFDeletePage([MarshalAs(UnmanagedType.BStr)] string strFileName, short iPageNo);
        [DispId(0xa2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool TIFMerge([MarshalAs(UnmanagedType.BStr)] string strTIFFile1, [MarshalAs(UnmanagedType.BStr)] string strTIFFile2, [MarshalAs(UnmanagedType.BStr)] string strOutputTIFFile);
        /// <summary>
        /// One source becomes two outputs, divided at a short page number. TIFMerge goes the other
        /// way, from two inputs to one output, so a split followed by a merge of its two outputs
        /// takes the same three paths in a different order.
        /// </summary>
        [DispId(0xa3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool TIFSplit([MarshalAs(UnmanagedType.BStr)] string strSourceTIFFile, short iStartFromPageNo, [MarshalAs(UnmanagedType.BStr)] string strOutputTIFFile1, [MarshalAs(UnmanagedType.BStr)] string strOutputTIFFile2);
        [DispId(0xa4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool TIFAddPage([MarshalAs(UnmanagedType.BStr)] string strSourceTIFFile, short iInsertAtPageNo, [MarshalAs(UnmanagedType.BStr)] string strAppendTIFFile);
        [DispId(0xa5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool TIFSwap([MarshalAs(UnmanagedType.BStr)] string strSourceTIFFile, short iPage1, short iPage2);
        /// <summary>
        /// ResetDefaultImage takes a bool that decides whether the control redraws at once. When
        /// several changes are batched, pass false and call Redraw after the last one.
        /// BackupCurrentImage returns a bool and takes no arguments.
        /// </summary>
        [DispId(0xa6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetDefaultImage(bool bReDraw);
        [DispId(0xa7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool BackupCurrentImage();
        [DispId(0xa8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearSelectionRect();
        [DispId(0xa9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawSelectionRect(int iLeft, int iTop, int iWidth, int iHeight);
        /// <summary>
        /// MarshalAs(UnmanagedType.Struct) on an object sends it as a VARIANT, so a C# byte[]
        /// arrives as a SAFEARRAY of unsigned bytes (VT_ARRAY | VT_UI1). A List&lt;byte&gt; or a
        /// Stream does not take that form; convert with ToArray() first. PDFLoadFromByteArray
        /// marshals its buffer the same way and adds a short page number.
        /// </summary>
        [DispId(170), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool LoadFromByteArray([MarshalAs(UnmanagedType.Struct)] object pBuffer);
        /// <summary>
        /// SaveAnn2TextFile and AddAnnFromTextFile take the same three arguments in the same order:
        /// TIFF path, int page, text file path. A text file written by one can therefore be handed
        /// to the other for the same or a different page.
        /// </summary>
        [DispId(0xab), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveAnn2TextFile([MarshalAs(UnmanagedType.BStr)] string strTIFFfile, int iPageNo, [MarshalAs(UnmanagedType.BStr)] string strOutputTextFile);
        [DispId(0xac), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AddAnnFromTextFile([MarshalAs(UnmanagedType.BStr)] string strTIFFfile, int iPageNo, [MarshalAs(UnmanagedType.BStr)] string strAnnTextFile);
        /// <summary>
        /// GetScaleX and GetScaleY return doubles, while Zoom takes two shorts, so fractional
        /// values read here cannot be passed straight back into Zoom. Round them and range-check
        /// them against 32767 first. ZoomIn, ZoomOut and AutoZoom take no values.
        /// </summary>
        [DispId(0xad), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetScaleX();
        [DispId(0xae), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetScaleY();
        /// <summary>
        /// The OCRGetRecognizedChar calls take only an int character index, so they read results
        /// the control keeps from the last recognition, with indexes bounded by
        /// OCRGetRecognizedCharCount. The box comes as four separate edge values, not as a width
        /// and a height, so the width is derived: Right 42 minus Left 30 gives 12.
        /// </summary>
        [DispId(0xaf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OCRGetRecognizedCharBottom(int iCharIndex);
        [DispId(0xb0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OCRGetRecognizedCharCode(int iCharIndex);
        [DispId(0xb1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OCRGetRecognizedCharConfidence(int iCharIndex);
        /// <summary>
        /// The OCR character count is an int, while the barcode and Exif counts in this interface
        /// are shorts. Loop variables for OCR results therefore need int, not short.
        /// </summary>
        [DispId(0xb2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OCRGetRecognizedCharCount();
        [DispId(0xb3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OCRGetRecognizedCharLeft(int iCharIndex);
        [DispId(180), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OCRGetRecognizedCharLine(int iCharIndex);
        [DispId(0xb5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OCRGetRecognizedCharRight(int iCharIndex);
        [DispId(0xb6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OCRGetRecognizedCharSpaces(int iCharIndex);
        [DispId(0xb7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OCRGetRecognizedCharTop(int iCharIndex);
        [DispId(0xb8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string OCRGetRecognizedText();
        /// <summary>
        /// OCRIsRecognizing takes no argument and reports a bool about the recognition state the
        /// control holds. It gives a caller something to poll when scanning has been made
        /// asynchronous through OCRScanTextAsync. OCRStopScan, likewise without arguments, acts on
        /// that same running state.
        /// </summary>
        [DispId(0xb9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OCRIsRecognizing();
        [DispId(0xba), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OCRSaveRecognizedText([MarshalAs(UnmanagedType.BStr)] string strTextFile);
        /// <summary>
        /// OCRSetRect takes the same left, top, width, height order as GetSelectionRect, while
        /// OCRStartScan takes no rectangle. So an area set here is state that the control holds
        /// when OCRStartScan runs, and it has to be set before the scan starts.
        /// </summary>
        [DispId(0xbb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OCRSetRect(int iLeft, int iTop, int iWidth, int iHeight);
        /// <summary>
        /// The dictionary is chosen by a short type plus a path string. The same pair appears in
        /// OCR2SearchablePDF, OCR2SearchableMultipagePDF and OCR2SearchableTextFile, so one
        /// dictionary setting can be reused across all four calls.
        /// </summary>
        [DispId(0xbc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short OCRStartScan(short iDictionaryType, [MarshalAs(UnmanagedType.BStr)] string strDictionaryPath);
        [DispId(0xbd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OCRStopScan();
        /// <summary>
        /// The page range is two ints, and the two bools come last in a fixed order, layout then
        /// stream order. Both bools share one type, so PDFExtractText(inFile, outFile, 1, 5,
        /// bKeepLayout: true, bKeepStreamOrder: false) keeps them from being swapped by accident.
        /// </summary>
        [DispId(190), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFExtractText([MarshalAs(UnmanagedType.BStr)] string strInputPDFFile, [MarshalAs(UnmanagedType.BStr)] string strOutputTextFile, int iStartPage, int iEndPage, bool bKeepLayout, bool bKeepStreamOrder);
        /// <summary>
        /// The ConvertTo bit-depth calls take no arguments and return nothing, so they act on the
        /// current image and give no result to check. Reading the outcome needs another call, such
        /// as saving and inspecting the file.
        /// </summary>
        [DispId(0xbf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConvertTo16bppRGB555();
        [DispId(0xc0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short OCR2SearchableMultipagePDF([MarshalAs(UnmanagedType.BStr)] string strPDFFile, short iDictionaryType, [MarshalAs(UnmanagedType.BStr)] string strDictionaryPath);
        [DispId(0xc1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short OCR2SearchablePDF([MarshalAs(UnmanagedType.BStr)] string strPDFFile, short iDictionaryType, [MarshalAs(UnmanagedType.BStr)] string strDictionaryPath);
        [DispId(0xc2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConvertTo16bppRGB565();
        [DispId(0xc3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConvertTo1bpp();
        [DispId(0xc4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConvertTo24bpp();
        [DispId(0xc5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConvertTo32bpp();
        [DispId(0xc6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConvertTo32bppARGB();
        [DispId(0xc7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConvertTo4bpp();
        [DispId(200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConvertTo8bpp();
        [DispId(0xc9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConvertTo8bppGrayScale();
        /// <summary>
        /// PDFSetPassword and the two PDFSetEncryption calls take no file, so they only set values
        /// in the control; a later PDF writer picks them up. SavePDFWithPassword and
        /// SavePDFWithPermissions, by contrast, carry passwords and permissions in the same call as
        /// the output path.
        /// </summary>
        [DispId(0xca), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PDFSetPassword([MarshalAs(UnmanagedType.BStr)] string strOwnerPassword, [MarshalAs(UnmanagedType.BStr)] string strUserPassword);
        /// <summary>
        /// Each permission is a separate positional bool: four here and eight in
        /// PDFSetEncryption128bit. The two lists share only some names, so moving from one level to
        /// the other is not just adding four arguments at the end.
        /// </summary>
        [DispId(0xcb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PDFSetEncryption40bit(bool bEnablePrinting, bool bEnableEditing, bool bEnableExtraction, bool bEnableModifyAnnotations);
        [DispId(0xcc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PDFSetEncryption128bit(bool bEnablePrinting, bool bEnableHiQualityPrinting, bool bEnableEditing, bool bEnableExtraction, bool bEnableModifyAnnotations, bool bEnableFillForms, bool bEnableExtractionText, bool bEnableAssemblyDocument);
        /// <summary>
        /// Input and output are both paths, the file type is a string as in Save, and the page
        /// number and bit depth are shorts.
        /// </summary>
        [DispId(0xcd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short ExportTIF([MarshalAs(UnmanagedType.BStr)] string strInputFile, [MarshalAs(UnmanagedType.BStr)] string strOutputFile, [MarshalAs(UnmanagedType.BStr)] string strFileType, short iPageNo, short iBpp);
        [DispId(0xce), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Median(short iSize);
        [DispId(0xcf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Blur();
        /// <summary>
        /// DrawPageOnly takes a short page, and ClearDrawPageOnly takes nothing and undoes that
        /// setting. RotateMultiPageOnly and ClearRotateMultiPageOnly follow the same set-then-clear
        /// pattern for rotation.
        /// </summary>
        [DispId(0xd0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawPageOnly(short iPage);
        [DispId(0xd1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawPageOnly();
        [DispId(210), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string BarCodeGetType(short iIndex);
        /// <summary>
        /// BarCodeReadFullPage takes no area, while BarCodeReadByZone takes int left, top, width,
        /// height; both return a short. BarCodeGetType, BarCodeGetValue and BarCodeGetScore then
        /// take only a short index, so they read results the control keeps from the latest read.
        /// </summary>
        [DispId(0xd3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short BarCodeReadFullPage();
        [DispId(0xd4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string BarCodeGetValue(short iIndex);
        [DispId(0xd5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short BarCodeReadByZone(int iLeft, int iTop, int iWidth, int iHeight);
        [DispId(0xd6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short BarCodeGetScore(short iIndex);
        /// <summary>
        /// ROTATE_TYPE is an enum, and the dispatch call passes it as its underlying integer. The
        /// control therefore sees only the numbers, and the enum's member values must match the
        /// constants it expects.
        /// </summary>
        [DispId(0xd7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RotateMultiPage(ROTATE_TYPE iRotateType);
        [DispId(0xd8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RotateMultiPageOnly(short iPage, ROTATE_TYPE iRotateType);
        [DispId(0xd9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearRotateMultiPageOnly();
        /// <summary>
        /// PDFAddFont returns an int ID, and PDFDrawText, PDFDrawTextAlign and PDFEmbedFont take
        /// that ID back, so add a font first and pass its ID on. PDFDrawText takes a short rotation
        /// and PDFDrawTextAlign a short alignment; otherwise the argument lists are the same.
        /// </summary>
        [DispId(0xda), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PDFInitAnnotation();
        [DispId(0xdb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int PDFAddFont([MarshalAs(UnmanagedType.BStr)] string strFontName, bool bBold, bool bItalic);
        [DispId(220), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFDrawText(int iPageNo, int iX, int iY, [MarshalAs(UnmanagedType.BStr)] string strText, int iFontID, short iFontSize, short iRotation);
        /// <summary>
        /// The PDF drawing calls take red, green and blue as separate shorts, not OLE_COLOR. To
        /// split an OLE_COLOR: 0x00336699 gives red 0x99 = 153 (c &amp; 0xFF), green 0x66 = 102 ((c
        /// &gt;&gt; 8) &amp; 0xFF) and blue 0x33 = 51 ((c &gt;&gt; 16) &amp; 0xFF).
        /// </summary>
        [DispId(0xdd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFSetTextColor(short iRed, short iGreen, short iBlue);
        [DispId(0xde), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEmbedFont(int iFontID);
        [DispId(0xdf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFDrawTextAlign(int iPageNo, int iX, int iY, [MarshalAs(UnmanagedType.BStr)] string strText, int iFontID, short iFontSize, short iAlign);
        /// <summary>
        /// PDFDrawRectangle and PDFDrawFillRectangle share the same argument list, page, box,
        /// border width and three color shorts, so only the name decides between outline and fill.
        /// PDFDrawLine uses two end points instead of a box.
        /// </summary>
        [DispId(0xe0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFDrawRectangle(int iPageNo, int iLeft, int iTop, int iWidth, int iHeight, short iBorderWidth, short iRedColor, short iGreenColor, short iBlueColor);
        [DispId(0xe1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFDrawFillRectangle(int iPageNo, int iLeft, int iTop, int iWidth, int iHeight, short iBorderWidth, short iRedColor, short iGreenColor, short iBlueColor);
        [DispId(0xe2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFDrawLine(int iPageNo, int iDestX1, int iDestY1, int iDestX2, int iDestY2, short iBorderWidth, short iRedColor, short iGreenColor, short iBlueColor);
        /// <summary>
        /// PDFAddImageFromFile returns an int image ID that PDFDrawImage takes back, along with a
        /// page, a position and two double scales. This mirrors how font IDs link PDFAddFont to
        /// PDFDrawText.
        /// </summary>
        [DispId(0xe3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int PDFAddImageFromFile([MarshalAs(UnmanagedType.BStr)] string strImageFile);
        [DispId(0xe4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Zoom(short iXPercent, short iYPercent);
        [DispId(0xe5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFLoadFromByteArray([MarshalAs(UnmanagedType.Struct)] object pBuffer, short iPageNo);
        /// <summary>
        /// The page range is two shorts and the output is a directory, not a file, so one call can
        /// write several files. TIFGetCompressionInfo takes the same kind of source path and
        /// returns a short.
        /// </summary>
        [DispId(230), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool TIFExportPages([MarshalAs(UnmanagedType.BStr)] string strSourceTIF, short iStartPage, short iEndPage, [MarshalAs(UnmanagedType.BStr)] string strOutputDir);
        [DispId(0xe7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short TIFGetCompressionInfo([MarshalAs(UnmanagedType.BStr)] string strSourceTIF);
        /// <summary>
        /// The file list arrives as one BSTR with the delimiter as its own string, so the list and
        /// the delimiter must agree. For example, "a.tif|b.tif|c.tif" is passed with "|", and a
        /// delimiter that also occurs inside a path would cut that path apart.
        /// </summary>
        [DispId(0xe8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short TIFMergeMultiFiles([MarshalAs(UnmanagedType.BStr)] string strTIFFFileList, [MarshalAs(UnmanagedType.BStr)] string strOutputTIFFile, [MarshalAs(UnmanagedType.BStr)] string strDelimit);
        [DispId(0xe9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RotateAt(double iAngle, short iBgRedColor, short iBgGreenColor, short iBgBlueColor);
        [DispId(0xea), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OCRScanTextAsync(bool bAsync);
        /// <summary>
        /// Each Draw call adds one shape to a collection the control keeps for that kind of shape.
        /// The matching GetCountDraw call returns a short count, ClearDrawByIndex takes a short
        /// index and returns a bool, and ClearDraw with no arguments clears that kind. Color is an
        /// OLE_COLOR, with a separate short alpha and a bool for anti-aliasing.
        /// </summary>
        [DispId(0xeb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawFillPie(int iLeft, int iTop, int iWidth, int iHeight, double iStartAngle, double iSweepAngle, [ComAliasName("stdole.OLE_COLOR")] uint clrColor, short iAlpha, bool bAntiAlias);
        [DispId(0xec), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawArc(int iLeft, int iTop, int iWidth, int iHeight, short iPenWidth, short iDashStyle, double iStartAngle, double iSweepAngle, [ComAliasName("stdole.OLE_COLOR")] uint clrColor, short iAlpha, bool bAntiAlias);
        /// <summary>
        /// The four point pairs are given in curve order: start point, two control points, end
        /// point, which is the four-point form of a cubic Bézier. Swapping the middle two pairs
        /// changes the shape, not just the direction.
        /// </summary>
        [DispId(0xed), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawBezier(int iLeft1, int iTop1, int iLeft2, int iTop2, int iLeft3, int iTop3, int iLeft4, int iTop4, short iPenWidth, short iDashStyle, [ComAliasName("stdole.OLE_COLOR")] uint clrColor, short iAlpha, bool bAntiAlias);
        [DispId(0xee), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawEllipse(int iX, int iY, int iWidth, int iHeight, short iPenWidth, short iDashStyle, [ComAliasName("stdole.OLE_COLOR")] uint clrColor, short iAlpha, bool bAntiAlias);
        [DispId(0xef), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawLine(int iLeft1, int iTop1, int iLeft2, int iTop2, short iPenWidth, short iDashStyle, [ComAliasName("stdole.OLE_COLOR")] uint clrColor, short iAlpha, bool bAntiAlias);
        [DispId(240), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawPie(int iLeft, int iTop, int iWidth, int iHeight, short iPenWidth, short iDashStyle, double iStartAngle, double iSweepAngle, [ComAliasName("stdole.OLE_COLOR")] uint clrColor, short iAlpha, bool bAntiAlias);
        [DispId(0xf1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawRectangle(int iLeft, int iTop, int iWidth, int iHeight, short iPenWidth, short iDashStyle, [ComAliasName("stdole.OLE_COLOR")] uint clrColor, short iAlpha, bool bAntiAlias);
        /// <summary>
        /// Takes a texture file path where the other line calls take an OLE_COLOR. The path is read
        /// by the control, so it must point to a file the control's process can open.
        /// </summary>
        [DispId(0xf2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawTexturedLine(int iLeft1, int iTop1, int iLeft2, int iTop2, short iPenWidth, short iDashStyle, [MarshalAs(UnmanagedType.BStr)] string strTextureFilePath, short iAlpha, bool bAntiAlias);
        [DispId(0xf3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawFillEllipse(int iX, int iY, int iWidth, int iHeight, [ComAliasName("stdole.OLE_COLOR")] uint clrColor, short iAlpha, bool bAntiAlias);
        [DispId(0xf4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawFillRectangle(int iLeft, int iTop, int iWidth, int iHeight, [ComAliasName("stdole.OLE_COLOR")] uint clrColor, short iAlpha, bool bAntiAlias);
        /// <summary>
        /// DrawText takes only a position, the text and anti-aliasing, with no font, color or
        /// alignment argument, so those settings come from state held by the control.
        /// DrawTextAlignment sets alignment through a separate call, so it belongs before the
        /// DrawText calls it should affect. Positions are shorts here, while the shape calls take
        /// ints.
        /// </summary>
        [DispId(0xf5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawText(short iXPos, short iYPos, [MarshalAs(UnmanagedType.BStr)] string strText, bool bAntiAlias);
        /// <summary>
        /// The ClearDraw calls take no arguments and each names one shape kind. Clearing arcs
        /// therefore leaves lines, rectangles and the other kinds as they are; each kind needs its
        /// own call.
        /// </summary>
        [DispId(0xf6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawArc();
        [DispId(0xf7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawBezier();
        [DispId(0xf8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawEllipse();
        [DispId(0xf9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawFillEllipse();
        [DispId(250), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawFillPie();
        [DispId(0xfb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawFillRectangle();
        [DispId(0xfc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawLine();
        [DispId(0xfd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawPie();
        [DispId(0xfe), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawRectangle();
        [DispId(0xff), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawTexturedLine();
        /// <summary>
        /// DrawImageEx adds a target width and height and a short interpolation mode to what
        /// DrawImage takes. In both, the image is a file path and positions are shorts, with a
        /// transparent-color OLE_COLOR and a short alpha. DrawImageHBITMAP takes an int handle in
        /// place of the path.
        /// </summary>
        [DispId(0x100), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawImageEx(short iXPos, short iYPos, short iWidth, short iHeight, [MarshalAs(UnmanagedType.BStr)] string strImageFile, [ComAliasName("stdole.OLE_COLOR")] uint clrTranColor, short iAlphaValue, short iInterpolationMode);
        [DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawImage(short iXPos, short iYPos, [MarshalAs(UnmanagedType.BStr)] string strImageFile, [ComAliasName("stdole.OLE_COLOR")] uint clrTranColor, short iAlphaValue);
        /// <summary>
        /// The BarCodeWriter setters return nothing and pass no barcode between calls, so they
        /// build up settings inside the control. BarCodeWriterSave, BarCodeWriterPreview and
        /// BarCodeWriterSaveHBITMAP then produce output from those settings, so set them first.
        /// BarCodeWriterGetErrorMessage returns a string for the case where one of these outputs
        /// does not succeed.
        /// </summary>
        [DispId(0x102), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BarCodeWriterSetValue([MarshalAs(UnmanagedType.BStr)] string strValue);
        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BarCodeWriterSetStandard(short iIndex);
        [DispId(260), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BarCodeWriterFitToRect(bool bFit);
        [DispId(0x105), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BarCodeWriterShowText(bool bShow);
        [DispId(0x106), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BarCodeWriterSetFontSize(short iFontSize);
        [DispId(0x107), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BarCodeWriterLeftTopPos(int iLeft, int iTop);
        [DispId(0x108), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BarCodeWriterShowCheckDigit(bool bShow);
        [DispId(0x109), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BarCodeWriterSetHeight(int iHeight);
        /// <summary>
        /// Width and height are ints here, and position is set by a separate call,
        /// BarCodeWriterLeftTopPos, that also takes ints. This differs from the short positions of
        /// DrawText and DrawImage.
        /// </summary>
        [DispId(0x10a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BarCodeWriterSetOutputArea(int iWidth, int iHeight);
        [DispId(0x10b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int BarCodeWriterSaveHBITMAP();
        [DispId(0x10c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string BarCodeWriterGetErrorMessage();
        [DispId(0x10d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short BarCodeWriterSave([MarshalAs(UnmanagedType.BStr)] string strFileName, [MarshalAs(UnmanagedType.BStr)] string strFileType);
        [DispId(270), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short BarCodeWriterPreview();
        /// <summary>
        /// The handle is an int, the same type Copy2HBITMAP, Crop2HBITMAP and the QR and barcode
        /// writers return, so their results can be drawn directly. DeleteBitmapHandle takes the
        /// same int type, for passing such a handle on once it is no longer drawn.
        /// </summary>
        [DispId(0x10f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawImageHBITMAP(short iXPos, short iYPos, int hBitmapHandle, [ComAliasName("stdole.OLE_COLOR")] uint clrTranColor, short iAlphaValue);
        [DispId(0x110), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteBitmapHandle(int iBitmapHandle);
        /// <summary>
        /// BlankPageIsBlank takes a double of the same type BlankPageGetConfidence returns, so a
        /// value read from one can be fed back to the other as it is, with no conversion.
        /// </summary>
        [DispId(0x111), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool BlankPageIsBlank(double iConfidence);
        [DispId(0x112), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double BlankPageGetConfidence();
        [DispId(0x113), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawTextAlignment(short iAlignment);
        /// <summary>
        /// DICOMLoadImage takes a file path, while the other DICOM calls take only indexes, so they
        /// act on the file last loaded. Frame indexes and the frame total are shorts, while tag
        /// indexes and tag counts are ints. A subitem is addressed by two ints, the tag index and
        /// then the subitem index, bounded by DICOMGetTagsSubItemCount.
        /// </summary>
        [DispId(0x114), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short DICOMGetTotalPage();
        [DispId(0x115), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DICOMLoadImage([MarshalAs(UnmanagedType.BStr)] string strFileName);
        [DispId(0x116), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DICOMDisplayFrame(short iFrameIndex);
        [DispId(0x117), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DICOMGetTagsCount();
        [DispId(280), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string DICOMGetTagsName(int iIndex);
        [DispId(0x119), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DICOMGetTagsSubItemCount(int iIndex);
        [DispId(0x11a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string DICOMGetTagsSubItemValue(int iIndex, int iSubItemIndex);
        [DispId(0x11b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string DICOMGetTagsSubItemName(int iIndex, int iSubItemIndex);
        /// <summary>
        /// DICOMDisplayAllFrame takes an int interval, and DICOMDisplayAllFrameStartFrom adds a
        /// short start frame in front of it. A call that starts at frame 0 and one with no start
        /// argument therefore differ only in that first argument.
        /// </summary>
        [DispId(0x11c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DICOMDisplayAllFrame(int iElapse);
        [DispId(0x11d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DICOMDisplayAllFrameStartFrom(short iStartFrameIndex, int iElapse);
        /// <summary>
        /// The PSD layer getters take a short index bounded by PSDGetLayerCount. Position and size
        /// come back as four separate shorts: left, top, width and height. The name comes back as a
        /// string, and opacity comes back as a short.
        /// </summary>
        [DispId(0x11e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PSDGetLayerCount();
        [DispId(0x11f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PSDShowLayerImage(short iIndex);
        [DispId(0x120), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PSDGetLayerHeight(short iIndex);
        [DispId(0x121), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PSDGetLayerLeft(short iIndex);
        [DispId(290), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string PSDGetLayerName(short iIndex);
        [DispId(0x123), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PSDGetLayerOpacity(short iIndex);
        [DispId(0x124), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PSDGetLayerWidth(short iIndex);
        [DispId(0x125), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PSDGetLayerTop(short iIndex);
        /// <summary>
        /// TIFF2Docx and DocxTIFF2Docx share the same shape, a source path and an output path, with
        /// a bool result. DocxPDF2Docx follows the same shape for PDF input.
        /// </summary>
        [DispId(0x126), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool TIFF2Docx([MarshalAs(UnmanagedType.BStr)] string strSourceFile, [MarshalAs(UnmanagedType.BStr)] string strOutputDocxFile);
        /// <summary>
        /// Takes fifteen positional arguments, including six color shorts in
        /// background-then-foreground order and three trailing bools. Since DocxCreateFile alone
        /// names the output, calls like this add to a document held by the control. Named arguments
        /// such as iBgColorR: 255, iFgColorR: 0 keep the two color triples apart.
        /// </summary>
        [DispId(0x127), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DocxAddChar(short iPageNo, [MarshalAs(UnmanagedType.BStr)] string strChar, int iCol, int iRow, [MarshalAs(UnmanagedType.BStr)] string strFontName, short iFontSize, short iBgColorR, short iBgColorG, short iBgColorB, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline);
        [DispId(0x128), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DocxCreateFile([MarshalAs(UnmanagedType.BStr)] string strDocxFile);
        [DispId(0x129), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DocxAddImage([MarshalAs(UnmanagedType.BStr)] string strImageFile);
        [DispId(0x12a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DocxTIFF2Docx([MarshalAs(UnmanagedType.BStr)] string strSourceImage, [MarshalAs(UnmanagedType.BStr)] string strOutputDocx);
        [DispId(0x12b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DocxPDF2Docx([MarshalAs(UnmanagedType.BStr)] string strSourceImage, [MarshalAs(UnmanagedType.BStr)] string strOutputDocx);
        /// <summary>
        /// OCR2SearchableTextFile writes a text file from recognition, taking the same dictionary
        /// pair as OCRStartScan. OCRTextFile2SearchablePDF takes a text file and a PDF path, so the
        /// first call's output can feed the second. Both return a short.
        /// </summary>
        [DispId(300), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short OCR2SearchableTextFile([MarshalAs(UnmanagedType.BStr)] string strTextFile, short iDictionaryType, [MarshalAs(UnmanagedType.BStr)] string strDictionaryPath);
        [DispId(0x12d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short OCRTextFile2SearchablePDF([MarshalAs(UnmanagedType.BStr)] string strTextFile, [MarshalAs(UnmanagedType.BStr)] string strPDFFile);
        [DispId(0x12e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AutoZoom();
        [DispId(0x12f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawText();
        [DispId(0x130), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDrawImage();
        /// <summary>
        /// ClearDrawFillRectangleByIndex returns a bool, takes a short index, and pairs with
        /// GetCountDrawFillRectangle. The other ByIndex calls below follow the same pattern for
        /// their own shape kinds.
        /// </summary>
        [DispId(0x131), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawFillRectangleByIndex(short iIndex);
        [DispId(0x132), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawFillRectangle();
        [DispId(0x133), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawArc();
        [DispId(0x134), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawBezier();
        [DispId(0x135), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawEllipse();
        [DispId(310), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawFillEllipse();
        [DispId(0x137), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawFillPie();
        [DispId(0x138), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawImage();
        [DispId(0x139), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawLine();
        [DispId(314), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawPie();
        [DispId(0x13b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawRectangle();
        [DispId(0x13c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawText();
        [DispId(0x13d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCountDrawTexturedLine();
        [DispId(0x13e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawArcByIndex(short iIndex);
        [DispId(0x13f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawBezierByIndex(short iIndex);
        [DispId(320), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawEllipseByIndex(short iIndex);
        [DispId(0x141), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawFillEllipseByIndex(short iIndex);
        [DispId(0x142), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawFillPieByIndex(short iIndex);
        [DispId(0x143), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawImageByIndex(short iIndex);
        [DispId(0x144), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawLineByIndex(short iIndex);
        [DispId(0x145), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawPieByIndex(short iIndex);
        [DispId(0x146), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawRectangleByIndex(short iIndex);
        [DispId(0x147), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawTextByIndex(short iIndex);
        [DispId(0x148), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearDrawTexturedLineByIndex(short iIndex);
        /// <summary>
        /// QRWriterSave returns nothing, so its outcome must be checked some other way, for example
        /// by testing that the file exists. QRWriterSaveHBITMAP takes the same value, level,
        /// version, border, two OLE_COLORs and double scale, minus the file arguments, and returns
        /// an int handle.
        /// </summary>
        [DispId(0x149), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void QRWriterSave([MarshalAs(UnmanagedType.BStr)] string strFileName, [MarshalAs(UnmanagedType.BStr)] string strFileType, [MarshalAs(UnmanagedType.BStr)] string strValue, int ieccLevel, int iVersion, int iBorderWidth, [ComAliasName("stdole.OLE_COLOR")] uint clrFg, [ComAliasName("stdole.OLE_COLOR")] uint clrBg, double iScale);
        [DispId(330), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int QRWriterSaveHBITMAP([MarshalAs(UnmanagedType.BStr)] string strValue, int ieccLevel, int iVersion, int iBorderWidth, [ComAliasName("stdole.OLE_COLOR")] uint clrFg, [ComAliasName("stdole.OLE_COLOR")] uint clrBg, double iScale);
        [DispId(0x14b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFDrawImage(int iPageNo, int iImageID, int iLeft, int iTop, double iWidthScale, double iHeightScale);
        /// <summary>
        /// BarCodeReadPDFOpen alone takes the PDF path. BarCodeReadPDFImageCount takes a page,
        /// BarCodeReadPDFScan takes a page and an image index, and BarCodeReadPDFClose takes
        /// nothing. So the order is open, then for each page count its images and scan each one,
        /// then close.
        /// </summary>
        [DispId(0x14c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short BarCodeReadPDFImageCount(short iPage);
        [DispId(0x14d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short BarCodeReadPDFOpen([MarshalAs(UnmanagedType.BStr)] string strPDFFile);
        [DispId(0x14e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BarCodeReadPDFClose();
        [DispId(0x14f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short BarCodeReadPDFScan(short iPage, short iImageIndex);
        /// <summary>
        /// The PDFEdit calls take their input and output as paths and return a bool.
        /// PDFEditDeletePage alone has no output path, so, as with TIFDeletePage, the named source
        /// is the only file its arguments offer.
        /// </summary>
        [DispId(0x150), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditAddPage([MarshalAs(UnmanagedType.BStr)] string strSourceFile, short iPageInsert, [MarshalAs(UnmanagedType.BStr)] string strAppendFile, [MarshalAs(UnmanagedType.BStr)] string strOutputFile);
        [DispId(0x151), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditAddWatermarkImage([MarshalAs(UnmanagedType.BStr)] string strSourceFile, [MarshalAs(UnmanagedType.BStr)] string strOutputFile, [MarshalAs(UnmanagedType.BStr)] string strImageFile, short iStartPage, short iEndPage, int iX, int iY, double iScaleX, double iScaleY);
        [DispId(0x152), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditAddWatermarkLines([MarshalAs(UnmanagedType.BStr)] string strSourceFile, [MarshalAs(UnmanagedType.BStr)] string strOutputFile, short iStartPage, short iEndPage, short iStrokeWidth, short iRed, short iGreen, short iBlue);
        [DispId(0x153), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditAddWatermarkText1([MarshalAs(UnmanagedType.BStr)] string strSourceFile, [MarshalAs(UnmanagedType.BStr)] string strOutputFile, [MarshalAs(UnmanagedType.BStr)] string strText, short iStartPage, short iEndPage, short iFontSize, [MarshalAs(UnmanagedType.BStr)] string strFontName, bool bFontBold, bool bFontItalic, short iRotation, short iHorizAlignment, short iVertAlignment, short iTextRed, short iTextGreen, short iTextBlue);
        [DispId(340), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditAddWatermarkText2([MarshalAs(UnmanagedType.BStr)] string strSourceFile, [MarshalAs(UnmanagedType.BStr)] string strOutputFile, [MarshalAs(UnmanagedType.BStr)] string strText, short iStartPage, short iEndPage, short iFontSize, [MarshalAs(UnmanagedType.BStr)] string strFontName, bool bFontBold, bool bFontItalic, short iRotation, int iX, int iY, short iTextRed, short iTextGreen, short iTextBlue);
        /// <summary>
        /// Unlike the other rectangles in this interface, this box is given as left, top, right,
        /// bottom. A 100 by 50 box at (10, 20) is therefore 10, 20, 110, 70 here, but 10, 20, 100,
        /// 50 in DrawSelectionRect or PDFEditMasking.
        /// </summary>
        [DispId(0x155), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditCrop([MarshalAs(UnmanagedType.BStr)] string strSourceFile, int iLeft, int iTop, int iRight, int iBottom, [MarshalAs(UnmanagedType.BStr)] string strOutputFile);
        [DispId(0x156), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditDeletePage([MarshalAs(UnmanagedType.BStr)] string strSourceFile, short iPage);
        [DispId(0x157), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditEncrypt([MarshalAs(UnmanagedType.BStr)] string strSourceFile, [MarshalAs(UnmanagedType.BStr)] string strOutputFile, [MarshalAs(UnmanagedType.BStr)] string strUserPass, [MarshalAs(UnmanagedType.BStr)] string strOwnerPass);
        /// <summary>
        /// Width and height come back through ref ints, passed by reference like the
        /// GetSelectionRect outputs, so the caller's variables must be initialized before the call
        /// and are overwritten.
        /// </summary>
        [DispId(0x158), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditGetFileInfo([MarshalAs(UnmanagedType.BStr)] string strSourceFile, ref int iWidth, ref int iHeight);
        [DispId(0x159), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditImageExtract([MarshalAs(UnmanagedType.BStr)] string strSourceFile, [MarshalAs(UnmanagedType.BStr)] string strOutputDir);
        [DispId(0x15a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditMasking([MarshalAs(UnmanagedType.BStr)] string strSourceFile, [MarshalAs(UnmanagedType.BStr)] string strOutputFile, short iStartPage, short iEndPage, int iX, int iY, int iWidth, int iHeight, short iRectRed, short iRectGreen, short iRectBlue);
        [DispId(0x15b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditMerge([MarshalAs(UnmanagedType.BStr)] string strSource1File, [MarshalAs(UnmanagedType.BStr)] string strSource2File, [MarshalAs(UnmanagedType.BStr)] string strOutputFile);
        /// <summary>
        /// Each source carries its own start and end page as shorts, in the order file, start, end,
        /// so the argument list reads in pairs. PDFEditMerge is the same call without page ranges.
        /// </summary>
        [DispId(0x15c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditMergeEx([MarshalAs(UnmanagedType.BStr)] string strSource1File, short iSource1StartPage, short iSource1EndPage, [MarshalAs(UnmanagedType.BStr)] string strSource2File, short iSource2StartPage, short iSource2EndPage, [MarshalAs(UnmanagedType.BStr)] string strOutputFile);
        [DispId(0x15d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditMergeWithBookmarks([MarshalAs(UnmanagedType.BStr)] string strSource1File, [MarshalAs(UnmanagedType.BStr)] string strSource2File, [MarshalAs(UnmanagedType.BStr)] string strOutputFile, [MarshalAs(UnmanagedType.BStr)] string strBookmarkRootTitle, [MarshalAs(UnmanagedType.BStr)] string strSource1OutlineTitle, [MarshalAs(UnmanagedType.BStr)] string strSource2OutlineTitle);
        [DispId(350), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditRotate([MarshalAs(UnmanagedType.BStr)] string strSourceFile, [MarshalAs(UnmanagedType.BStr)] string strOutputFile, short iPageNo, short iRotateAngle);
        [DispId(0x15f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditSplit([MarshalAs(UnmanagedType.BStr)] string strSourceFile, short iStartFromPageNo, [MarshalAs(UnmanagedType.BStr)] string strOutputFile1, [MarshalAs(UnmanagedType.BStr)] string strOutputFile2);
        [DispId(0x160), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFEditGetBitmapBySize([MarshalAs(UnmanagedType.BStr)] string strPDFFile, short iPage, double iScale, [MarshalAs(UnmanagedType.BStr)] string strOutputImageFile);
        /// <summary>
        /// The file name is a ref BSTR, so the call passes it by reference and the control may
        /// write a different string back into the caller's variable. Pass a copy if the original
        /// value is still needed. The page number is a short.
        /// </summary>
        [DispId(0x161), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PDFUnicodeLoadMultiPage([MarshalAs(UnmanagedType.BStr)] ref string strFileName, short iPage);
        /// <summary>
        /// PDFWriterAddPage returns a short, and the PDFWriterDraw calls take a short page number,
        /// so drawing goes onto pages held by the control. PDFWriterCreatePDF writes the output
        /// file along with six metadata strings, and PDFWriterClearAll empties what has been built
        /// so a new document can start.
        /// </summary>
        [DispId(0x162), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PDFWriterAddPage(short iPageType, bool bLandscale);
        [DispId(0x163), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PDFWriterClearAll();
        [DispId(0x164), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFWriterCreatePDF([MarshalAs(UnmanagedType.BStr)] string strOutputPDFFile, [MarshalAs(UnmanagedType.BStr)] string strCreator, [MarshalAs(UnmanagedType.BStr)] string strAuthor, [MarshalAs(UnmanagedType.BStr)] string strTitle, [MarshalAs(UnmanagedType.BStr)] string strSubject, [MarshalAs(UnmanagedType.BStr)] string strKeywords, [MarshalAs(UnmanagedType.BStr)] string strProducer);
        [DispId(0x165), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PDFWriterDrawEllipse(short iPageNumber, int iDstX, int iDstY, int iWidth, int iHeight, short iBorderWidth, short iRed, short iGreen, short iBlue, bool bFill);
        [DispId(0x166), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PDFWriterDrawLine(short iPageNumber, int iX1, int iY1, int iX2, int iY2, short iBorderWidth, short iRed, short iGreen, short iBlue);
        [DispId(0x167), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PDFWriterDrawRectange(short iPageNumber, int iDstX, int iDstY, int iWidth, int iHeight, short iBorderWidth, short iRed, short iGreen, short iBlue, bool bFill);
        [DispId(360), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFWriterDrawImage(short iPageNumber, [MarshalAs(UnmanagedType.BStr)] string strImageFile, int iX, int iY, double iScaleX, double iScaleY);
        /// <summary>
        /// Unlike PDFDrawText, this call takes a font name, bold, italic and embed flags directly
        /// rather than a font ID, so it needs no PDFAddFont step. Text color is given as three
        /// shorts.
        /// </summary>
        [DispId(0x169), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PDFWriterDrawText(short iPageNumber, [MarshalAs(UnmanagedType.BStr)] string strFontName, bool bBold, bool bItalic, bool bEmbed, int iX, int iY, [MarshalAs(UnmanagedType.BStr)] string strText, short iFontSize, short iTextRed, short iTextGreen, short iTextBlue);
        /// <summary>
        /// PPTXCreate takes the output path, while PPTXAddImage, PPTXAddText, PPTXAddTitle,
        /// PPTXAddBulletList, PPTXSetBgColor and PPTXSetSlideDelay take a short slide number. So
        /// those calls work on a presentation the control holds. PPTXReset takes nothing and acts
        /// on that same state.
        /// </summary>
        [DispId(0x16a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PPTXAddImage(short iSlideNo, [MarshalAs(UnmanagedType.BStr)] string strSourceImage);
        [DispId(0x16b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PPTXCreate([MarshalAs(UnmanagedType.BStr)] string strOutputPPTXFile);
        [DispId(0x16c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PPTXAddText(short iSlideNo, [MarshalAs(UnmanagedType.BStr)] string strText, short iCol, short iRow, [MarshalAs(UnmanagedType.BStr)] string strFontName, short iFontSize, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline);
        [DispId(0x16d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PPTXSetBgColor(short iSlideNo, short iBgColorR, short iBgColorG, short iBgColorB);
        /// <summary>
        /// The whole bullet list is one BSTR, and there is no delimiter argument, unlike
        /// TIFMergeMultiFiles, so the separator is fixed inside the control. The list starts at a
        /// short row number.
        /// </summary>
        [DispId(0x16e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PPTXAddBulletList(short iSlideNo, [MarshalAs(UnmanagedType.BStr)] string strTextListDelimitComma, short iStartRow, [MarshalAs(UnmanagedType.BStr)] string strFontName, short iFontSize, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline);
        [DispId(0x16f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PPTXSetSlideDelay(short iSlideNo, short iWaitSecond);
        [DispId(0x170), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PPTXReset();
        [DispId(0x171), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PPTXAddTitle(short iSlideNo, [MarshalAs(UnmanagedType.BStr)] string strText, [MarshalAs(UnmanagedType.BStr)] string strFontName, short iFontSize, short iFgColorR, short iFgColorG, short iFgColorB, bool bBold, bool bItalic, bool bUnderline);
        [DispId(370), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetControlFocus();
        [DispId(0x173), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetCurrentPage();
        /// <summary>
        /// PDFFormFieldsCount returns a short, and each getter and setter takes a short index
        /// bounded by it. PDFFormFieldsIsCheck returns a short, and PDFFormFieldsSetChecked takes a
        /// short, so a value read can be written back unchanged.
        /// </summary>
        [DispId(0x174), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PDFFormFieldsCount();
        [DispId(0x175), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string PDFFormFieldsText(short index);
        [DispId(0x176), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PDFFormFieldsIsCheck(short index);
        [DispId(0x177), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFFormFieldsSetText(short index, [MarshalAs(UnmanagedType.BStr)] string strText);
        [DispId(0x178), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFFormFieldsSetChecked(short index, short iChecked);
        [DispId(0x179), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFFormFieldsSetCboListBoxIndex(short index, short iSelCboListIndex);
        [DispId(0x17a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PDFFormFieldsWidgetType(short index);
        [DispId(0x17b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short PDFFormFieldsCboListBoxIndex(short index);
        [DispId(380), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string PDFFormFieldsLabel(short index);
        [DispId(0x17d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double DeSkew();
        [DispId(0x17e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AutoBorderRemove();
        [DispId(0x17f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string PDFFormFieldsName(short index);
        /// <summary>
        /// PDFFormFieldsUpdate takes an output path and a short page number and returns nothing.
        /// Values set through the PDFFormFieldsSet calls are held by the control until this call
        /// writes them.
        /// </summary>
        [DispId(0x180), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PDFFormFieldsUpdate([MarshalAs(UnmanagedType.BStr)] string strOutputPDFFile, short iOutputPageNo);
        [DispId(0x181), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PDFExportText([MarshalAs(UnmanagedType.BStr)] string strOutputFile, short iPage, short iOutputType);
        /// <summary>
        /// SavePDF, SavePDFWithPassword and SavePDFWithPermissions share the same first two
        /// arguments, the output path and a fast-web-access bool. SavePDFWithPassword adds an int
        /// mode and two passwords. SavePDFWithPermissions keeps the int mode but drops the
        /// passwords and adds seven permission bools.
        /// </summary>
        [DispId(0x182), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SavePDF([MarshalAs(UnmanagedType.BStr)] string strOutputPDFFile, bool bFastWebAccess);
        [DispId(0x183), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SavePDFWithPassword([MarshalAs(UnmanagedType.BStr)] string strOutputPDFFile, bool bFastWebAccess, int iEncrypeMode, [MarshalAs(UnmanagedType.BStr)] string strOwnerPassword, [MarshalAs(UnmanagedType.BStr)] string strUserPassword);
        [DispId(0x184), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SavePDFWithPermissions([MarshalAs(UnmanagedType.BStr)] string strOutputPDFFile, bool bFastWebAccess, int iEncrypeMode, bool bEnablePrint, bool bEnableHQPrint, bool bEnableModify, bool bEnableCopy, bool bEnableFillForm, bool bEnableModifyAnnotation, bool bEnableAssemblyDocument);
    }
}
