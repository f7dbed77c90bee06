// Stand-in for Apitron PDF Rasterizer, a renderer that no registry here serves. Only the members that
// BelraTix calls are here. The page sizes and the bookmark titles come from the real PDF, read with
// PDFsharp; Render draws nothing of the page and gives a blank white bitmap of the asked size.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Apitron.PDF.Rasterizer.Configuration;
using Apitron.PDF.Rasterizer.Navigation;
using PdfSharp.Pdf.IO;

namespace Apitron.PDF.Rasterizer
{
    /// <summary>
    /// A PDF document read from a stream: its pages, and the navigator that tells when a page has been rendered.
    /// </summary>
    public class Document
    {
        public Document(Stream stream)
        {
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            Navigator = new DocumentNavigator();
            var pdf = PdfReader.Open(stream, PdfDocumentOpenMode.Import);
            var pages = new List<Page>();
            for (int i = 0; i < pdf.PageCount; i++)
            {
                var pdfPage = pdf.Pages[i];
                var outline = pdf.Outlines.FirstOrDefault(o => o.DestinationPage == pdfPage);
                pages.Add(new Page(this, i + 1, pdfPage.Width.Point, pdfPage.Height.Point, new Bookmark(outline?.Title ?? string.Empty)));
            }
            Pages = new PageCollection(pages);
        }

        public PageCollection Pages { get; }

        public DocumentNavigator Navigator { get; }
    }

    /// <summary>
    /// Raises PageRendered, with the page as sender, each time a page of the document is rendered.
    /// </summary>
    public class DocumentNavigator
    {
        public event EventHandler PageRendered;

        internal void OnPageRendered(Page page)
        {
            PageRendered?.Invoke(page, EventArgs.Empty);
        }
    }

    public class PageCollection : IEnumerable<Page>
    {
        private readonly List<Page> pages;

        internal PageCollection(List<Page> pages)
        {
            this.pages = pages;
        }

        public int Count => pages.Count;

        public IEnumerator<Page> GetEnumerator() => pages.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// One page. Width and Height are in points (1/72 inch); PageNumber starts at 1.
    /// </summary>
    public class Page
    {
        private readonly Document document;

        internal Page(Document document, int pageNumber, double width, double height, Bookmark bookmark)
        {
            this.document = document;
            PageNumber = pageNumber;
            Width = width;
            Height = height;
            Bookmark = bookmark;
        }

        public int PageNumber { get; }

        public double Width { get; }

        public double Height { get; }

        public Bookmark Bookmark { get; }

        /// <summary>
        /// Gives a blank white bitmap of the asked size: the page content is not drawn.
        /// </summary>
        public Bitmap Render(int width, int height, RenderingSettings settings)
        {
            var bitmap = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
            }
            document.Navigator.OnPageRendered(this);
            return bitmap;
        }
    }
}

namespace Apitron.PDF.Rasterizer.Navigation
{
    /// <summary>
    /// The outline entry of a page; Title is empty when the document has none for it.
    /// </summary>
    public class Bookmark
    {
        public Bookmark(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}

namespace Apitron.PDF.Rasterizer.Configuration
{
    /// <summary>
    /// Settings of a render. The stand-in renders blank pages, so there is nothing to set.
    /// </summary>
    public class RenderingSettings
    {
    }
}
