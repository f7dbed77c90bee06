// Stand-in for Apitron PDF Kit, backed by PDFsharp: the document, opened, changed and saved
// through PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Apitron.PDF.Kit.FixedLayout;
using Apitron.PDF.Kit.FixedLayout.Document;
using Apitron.PDF.Kit.Interactive.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Apitron.PDF.Kit
{
    public class FixedDocument : IDisposable
    {
        private readonly PdfDocument _document;

        public FixedDocument(Stream stream)
        {
            _document = PdfReader.Open(stream, PdfDocumentOpenMode.Modify);
            var pages = new List<Page>();
            for (int i = 0; i < _document.PageCount; i++)
            {
                pages.Add(new Page(_document.Pages[i]));
            }
            Pages = pages;
            AcroForm = new AcroForm(_document);
        }

        public IReadOnlyList<Page> Pages { get; }

        public AcroForm AcroForm { get; }

        public PdfVersion PdfVersion
        {
            get { return (PdfVersion)_document.Version; }
            set { _document.Version = (int)value; }
        }

        // A PDF/A file names its part in the pdfaid schema of its XMP metadata.
        public PdfStandard PdfStandard
        {
            get
            {
                byte[] xmp = _document.Internals.Catalog.Elements.GetDictionary("/Metadata")?.Stream?.UnfilteredValue;
                return xmp != null && Encoding.UTF8.GetString(xmp).Contains("pdfaid:part") ? PdfStandard.PDFA : PdfStandard.None;
            }
        }

        public void Save(Stream stream)
        {
            _document.Save(stream, false);
        }

        public void Dispose()
        {
            _document.Dispose();
        }
    }
}

namespace Apitron.PDF.Kit.FixedLayout.Document
{
    // Values are the version times ten, as PDFsharp keeps it, so any version read compares.
    public enum PdfVersion
    {
        PDF17 = 17,
    }

    public enum PdfStandard
    {
        None,
        PDFA,
    }
}
