// Stand-in for Apitron PDF Kit, backed by PDFsharp: pages, their boxes and their annotation lists.
using Apitron.PDF.Kit.Interactive.Annotations;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Apitron.PDF.Kit.FixedLayout
{
    public class Boundary
    {
        public Boundary(double left, double bottom, double right, double top)
        {
            Left = left;
            Bottom = bottom;
            Right = right;
            Top = top;
        }

        public double Left { get; }
        public double Bottom { get; }
        public double Right { get; }
        public double Top { get; }
        public double Width => Right - Left;
        public double Height => Top - Bottom;

        internal PdfRectangle ToRectangle()
        {
            return new PdfRectangle(new XPoint(Left, Bottom), new XPoint(Right, Top));
        }

        internal static Boundary From(PdfRectangle rect)
        {
            return new Boundary(rect.X1, rect.Y1, rect.X2, rect.Y2);
        }
    }

    public class Page
    {
        internal Page(PdfPage page)
        {
            Boundary = new PageBoundary(page);
            Annotations = new AnnotationCollection(page);
        }

        public PageBoundary Boundary { get; }

        public AnnotationCollection Annotations { get; }
    }

    public class PageBoundary
    {
        private readonly PdfPage _page;

        internal PageBoundary(PdfPage page)
        {
            _page = page;
        }

        // Without a crop box the page shows its whole media box.
        public Boundary CropBox => Boundary.From(_page.HasCropBox ? _page.CropBox : _page.MediaBox);
    }

    public class AnnotationCollection
    {
        private readonly PdfPage _page;

        internal AnnotationCollection(PdfPage page)
        {
            _page = page;
        }

        public void Add(Annotation annotation)
        {
            PdfDictionary dict = annotation.AddTo(_page);
            PdfArray annots = _page.Elements.GetArray("/Annots");
            if (annots == null)
            {
                annots = new PdfArray(_page.Owner);
                _page.Elements["/Annots"] = annots;
            }
            annots.Elements.Add(dict.Reference);
        }
    }
}

namespace Apitron.PDF.Kit.FixedLayout.PageProperties
{
    public enum PageRotate
    {
    }
}

