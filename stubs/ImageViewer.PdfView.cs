// Stand-in for the native image viewer control, which cannot be had here: loading PDF files, whose
// pages Debian's pdftoppm renders at 72 dpi, so that a pixel is a point; their text, read by PdfPig;
// and their form fields, read and filled by PDFsharp.
namespace SCRIBBLELib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using PdfSharp.Pdf.AcroForms;
    using PdfSharp.Pdf.IO;
    using UglyToad.PdfPig.Content;
    using UglyToad.PdfPig.Core;
    using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

    public partial class ImageViewer
    {
        /// <summary>The PDF file that the pages shown were rendered from; null for any other image.</summary>
        byte[] pdf, formOf;
        PdfSharp.Pdf.PdfDocument form;
        static readonly Type[] widgets = { typeof(PdfTextField), typeof(PdfCheckBoxField), typeof(PdfRadioButtonField), typeof(PdfComboBoxField), typeof(PdfListBoxField), typeof(PdfPushButtonField), typeof(PdfSignatureField) };

        static bool IsPdf(byte[] b) { return b.Length > 5 && Encoding.ASCII.GetString(b, 0, 5) == "%PDF-"; }

        static List<Bitmap> ReadPdf(byte[] bytes)
        {
            if (!IsPdf(bytes)) return null;
            var dir = TempDir();
            File.WriteAllBytes(Path.Combine(dir, "in.pdf"), bytes);
            if (Run("pdftoppm", "-r", "72", "-png", Path.Combine(dir, "in.pdf"), Path.Combine(dir, "p")) == null) throw new ArgumentException("pdftoppm can't read the PDF");
            var list = Directory.GetFiles(dir, "p-*.png").OrderBy(f => f, StringComparer.Ordinal).Select(f => new Bitmap(new MemoryStream(File.ReadAllBytes(f)))).ToList();
            Directory.Delete(dir, true);
            return list;
        }

        public short PDFUnicodeLoadMultiPage(ref string strFileName, short iPage) { return LoadMultiPage(strFileName, iPage); }

        public bool PDFLoadFromByteArray(object pBuffer, short iPageNo) { return pBuffer is byte[] bytes && IsPdf(bytes) && LoadBytes(bytes, iPageNo); }

        static UglyToad.PdfPig.PdfDocument OpenPig(byte[] bytes)
        {
            try { return bytes == null ? null : UglyToad.PdfPig.PdfDocument.Open(bytes); }
            catch (PdfDocumentFormatException) { return null; }
        }

        /// <summary>Stream order gives the letters as the page draws them, layout its lines, else its words.</summary>
        static string PageText(Page page, bool layout, bool streamOrder)
        {
            return streamOrder ? page.Text : layout ? ContentOrderTextExtractor.GetText(page, true) : string.Join(" ", page.GetWords().Select(w => w.Text));
        }

        /// <summary>Pages are parted by form feeds; a last page of 0 is the file's last.</summary>
        static bool ExportText(byte[] bytes, string output, int first, int last, bool layout, bool streamOrder)
        {
            using (var d = OpenPig(bytes))
            {
                if (d != null && last == 0) last = d.NumberOfPages;
                if (d == null || first < 1 || first > last || last > d.NumberOfPages) return false;
                try { File.WriteAllText(output, string.Join("\f", Enumerable.Range(first, last - first + 1).Select(i => PageText(d.GetPage(i), layout, streamOrder)))); }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return false; }
                return true;
            }
        }

        public bool PDFExtractText(string strInputPDFFile, string strOutputTextFile, int iStartPage, int iEndPage, bool bKeepLayout, bool bKeepStreamOrder)
        {
            return ExportText(ReadFile(strInputPDFFile), strOutputTextFile, iStartPage, iEndPage, bKeepLayout, bKeepStreamOrder);
        }

        /// <summary>The loaded PDF's page, or all its pages for page 0; output type 1 keeps the layout, 2 the stream order.</summary>
        public bool PDFExportText(string strOutputFile, short iPage, short iOutputType)
        {
            return pdf != null && ExportText(pdf, strOutputFile, Math.Max((short)1, iPage), iPage, iOutputType == 1, iOutputType == 2);
        }

        /// <summary>The loaded PDF's top-level form field at the index (from 0); the Set calls change it in memory.</summary>
        PdfAcroField Field(short index)
        {
            if (pdf == null) return null;
            if (formOf != pdf)
            {
                formOf = pdf;
                form = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Modify);
            }
            var fields = form.AcroForm?.Fields;
            return fields != null && index >= 0 && index < fields.Count ? fields[index] : null;
        }

        public short PDFFormFieldsCount()
        {
            short n = 0;
            while (Field(n) != null) n++;
            return n;
        }

        public string PDFFormFieldsName(short index) { return Field(index)?.Name ?? ""; }

        /// <summary>The field's alternate name, which viewers show as its label.</summary>
        public string PDFFormFieldsLabel(short index) { return Field(index)?.Elements.GetString("/TU") ?? ""; }

        public string PDFFormFieldsText(short index) { return (Field(index) as PdfTextField)?.Text ?? ""; }

        /// <summary>1 checked, 0 not, -1 for a field that is no check box.</summary>
        public short PDFFormFieldsIsCheck(short index)
        {
            var box = Field(index) as PdfCheckBoxField;
            return (short)(box == null ? -1 : box.Checked ? 1 : 0);
        }

        /// <summary>0 text, 1 check box, 2 radio button, 3 combo box, 4 list box, 5 push button, 6 signature; -1 for none.</summary>
        public short PDFFormFieldsWidgetType(short index) { return (short)Array.IndexOf(widgets, Field(index)?.GetType()); }

        /// <summary>The options of a combo or list box; null for another field.</summary>
        static string[] Options(PdfAcroField f)
        {
            var opt = f is PdfChoiceField ? f.Elements.GetArray("/Opt") : null;
            return opt?.Elements.Select((e, i) => opt.Elements.GetString(i)).ToArray();
        }

        public short PDFFormFieldsCboListBoxIndex(short index)
        {
            var f = Field(index);
            var options = f == null ? null : Options(f);
            return (short)(options == null ? -1 : Array.IndexOf(options, f.Elements.GetString("/V")));
        }

        public bool PDFFormFieldsSetText(short index, string strText)
        {
            var f = Field(index) as PdfTextField;
            if (f == null || f.ReadOnly) return false;
            f.Text = strText;
            return true;
        }

        public bool PDFFormFieldsSetChecked(short index, short iChecked)
        {
            var f = Field(index) as PdfCheckBoxField;
            if (f == null || f.ReadOnly) return false;
            f.Checked = iChecked != 0;
            return true;
        }

        public bool PDFFormFieldsSetCboListBoxIndex(short index, short iSelCboListIndex)
        {
            var f = Field(index);
            var options = f == null || f.ReadOnly ? null : Options(f);
            if (options == null || iSelCboListIndex < 0 || iSelCboListIndex >= options.Length) return false;
            f.Elements.SetString("/V", options[iSelCboListIndex]);
            return true;
        }

        /// <summary>Writes the filled form, then shows the page given of it.</summary>
        public void PDFFormFieldsUpdate(string strOutputPDFFile, short iOutputPageNo)
        {
            if (Field(0) == null) return;
            form.AcroForm.Elements.SetBoolean("/NeedAppearances", true);
            if (SavePlain(form, strOutputPDFFile)) LoadMultiPage(strOutputPDFFile, iOutputPageNo);
        }
    }
}
