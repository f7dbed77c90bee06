// Stand-in for Apitron PDF Kit, backed by PDFsharp: each annotation becomes a PDF annotation
// dictionary on its page.
using System;
using System.IO;
using System.Text;
using Apitron.PDF.Kit.FixedLayout;
using Apitron.PDF.Kit.FixedLayout.Resources.XObjects;
using Apitron.PDF.Kit.FlowLayout.Content;
using Apitron.PDF.Kit.Interactive.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace Apitron.PDF.Kit.Interactive.Annotations
{
    // Bit values of the annotation flags (/F) in the PDF specification.
    [Flags]
    public enum AnnotationFlags
    {
        Print = 4,
        Locked = 128,
        LockedContents = 512,
    }

    public abstract class Annotation
    {
        protected Annotation(Boundary boundary)
        {
            Boundary = boundary;
        }

        public Boundary Boundary { get; }
        public AnnotationFlags Flags { get; set; }
        public string Identity { get; set; }
        public string Contents { get; set; }

        internal abstract string Subtype { get; }

        internal PdfDictionary AddTo(PdfPage page)
        {
            var dict = new PdfDictionary(page.Owner);
            page.Owner.Internals.AddObject(dict);
            dict.Elements.SetName("/Type", "/Annot");
            dict.Elements.SetName("/Subtype", Subtype);
            dict.Elements.SetRectangle("/Rect", Boundary.ToRectangle());
            dict.Elements.SetReference("/P", page);
            dict.Elements.SetInteger("/F", (int)Flags);
            if (Identity != null)
            {
                dict.Elements.SetString("/NM", Identity);
            }
            if (Contents != null)
            {
                dict.Elements.SetString("/Contents", Contents);
            }
            Fill(dict, page);
            return dict;
        }

        internal virtual void Fill(PdfDictionary dict, PdfPage page)
        {
        }
    }

    public class AnnotationAppearance
    {
        public FixedContent Normal { get; set; }
    }

    public class FreeTextAnnotation : Annotation
    {
        public FreeTextAnnotation(Boundary boundary) : base(boundary)
        {
        }

        public string Title { get; set; }
        public AnnotationAppearance Appearance { get; } = new AnnotationAppearance();
        public object Tag { get; set; }

        internal override string Subtype => "/FreeText";

        internal override void Fill(PdfDictionary dict, PdfPage page)
        {
            dict.Elements.SetString("/DA", "/Helvetica 10 Tf 0 g");
            if (Title != null)
            {
                dict.Elements.SetString("/T", Title);
            }
            if (Appearance.Normal != null)
            {
                var ap = new PdfDictionary(page.Owner);
                ap.Elements.SetReference("/N", Appearance.Normal.ToForm(page.Owner));
                dict.Elements["/AP"] = ap;
            }
        }
    }

    public class LinkAnnotation : Annotation
    {
        public LinkAnnotation(Boundary boundary) : base(boundary)
        {
        }

        // Zero-based index of the page the link leads to.
        public int PageNumber { get; set; }

        internal override string Subtype => "/Link";

        internal override void Fill(PdfDictionary dict, PdfPage page)
        {
            if (PageNumber >= 0 && PageNumber < page.Owner.PageCount)
            {
                dict.Elements["/Dest"] = new PdfArray(page.Owner, page.Owner.Pages[PageNumber].Reference, new PdfName("/Fit"));
            }
        }
    }

    public class WidgetAnnotation : Annotation
    {
        public WidgetAnnotation(Boundary boundary, AnnotationFlags flags) : base(boundary)
        {
            Flags = flags;
        }

        internal override string Subtype => "/Widget";
    }

    // The widget of a signature field: on its page it joins the field as one of its /Kids.
    public class SignatureFieldView : WidgetAnnotation
    {
        private readonly SignatureField _field;

        public SignatureFieldView(SignatureField field, Boundary boundary) : base(boundary, 0)
        {
            _field = field;
        }

        // The widget dictionary, in the document it was read from or added to.
        internal PdfDictionary Dictionary { get; set; }

        internal override void Fill(PdfDictionary dict, PdfPage page)
        {
            Dictionary = dict;
            _field.AddWidget(this, dict, page.Owner);
        }

        // The image (PNG, JPEG or BMP bytes), drawn over the whole widget, becomes its normal
        // appearance (/AP /N).
        public void SetImage(byte[] image)
        {
            PdfDocument document = Dictionary.Owner;
            var pdfImage = new PdfImage(document, XImage.FromStream(new MemoryStream(image)));
            document.Internals.AddObject(pdfImage);
            var xObjects = new PdfDictionary(document);
            xObjects.Elements.SetReference("/Im0", pdfImage);
            var resources = new PdfDictionary(document);
            resources.Elements["/XObject"] = xObjects;

            var form = new PdfDictionary(document);
            document.Internals.AddObject(form);
            form.Elements.SetName("/Type", "/XObject");
            form.Elements.SetName("/Subtype", "/Form");
            form.Elements.SetRectangle("/BBox", new Boundary(0, 0, Boundary.Width, Boundary.Height).ToRectangle());
            form.Elements["/Resources"] = resources;
            form.CreateStream(Encoding.ASCII.GetBytes($"q {TextBlock.FormatNumber(Boundary.Width)} 0 0 {TextBlock.FormatNumber(Boundary.Height)} 0 0 cm /Im0 Do Q"));
            var appearance = new PdfDictionary(document);
            appearance.Elements.SetReference("/N", form);
            Dictionary.Elements["/AP"] = appearance;
        }
    }
}
