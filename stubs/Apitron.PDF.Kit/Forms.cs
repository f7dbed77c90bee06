// Stand-in for Apitron PDF Kit, backed by PDFsharp: the interactive form (/AcroForm) and its
// signature fields.
using System.Collections;
using System.Collections.Generic;
using Apitron.PDF.Kit.FixedLayout;
using Apitron.PDF.Kit.Interactive.Annotations;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace Apitron.PDF.Kit.Interactive.Forms
{
    public class AcroForm
    {
        internal AcroForm(PdfDocument document)
        {
            Fields = new FieldCollection(document);
        }

        public FieldCollection Fields { get; }
    }

    public class FieldCollection : IEnumerable<Field>
    {
        private readonly PdfDocument _document;
        private readonly List<Field> _fields = new List<Field>();

        // The fields already in the document; a signature field (/FT /Sig) is read with its widgets.
        internal FieldCollection(PdfDocument document)
        {
            _document = document;
            PdfArray fields = document.Internals.Catalog.Elements.GetDictionary("/AcroForm")?.Elements.GetArray("/Fields");
            if (fields == null)
            {
                return;
            }
            foreach (PdfItem item in fields.Elements)
            {
                var dict = (item as PdfReference)?.Value as PdfDictionary ?? item as PdfDictionary;
                if (dict != null)
                {
                    _fields.Add(dict.Elements.GetName("/FT") == "/Sig" ? new SignatureField(dict) : new Field(dict));
                }
            }
        }

        public void Add(Field field)
        {
            PdfDictionary catalog = _document.Internals.Catalog;
            PdfDictionary acroForm = catalog.Elements.GetDictionary("/AcroForm");
            if (acroForm == null)
            {
                acroForm = new PdfDictionary(_document);
                _document.Internals.AddObject(acroForm);
                catalog.Elements.SetReference("/AcroForm", acroForm);
            }
            PdfArray fields = acroForm.Elements.GetArray("/Fields");
            if (fields == null)
            {
                fields = new PdfArray(_document);
                acroForm.Elements["/Fields"] = fields;
            }
            fields.Elements.Add(field.GetDictionary(_document).Reference);
            _fields.Add(field);
        }

        public IEnumerator<Field> GetEnumerator()
        {
            return _fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Field
    {
        private readonly string _type;
        private PdfDictionary _dictionary;

        internal Field(string type, string name)
        {
            _type = type;
            FieldName = name;
        }

        internal Field(PdfDictionary dictionary)
        {
            _dictionary = dictionary;
            FieldName = dictionary.Elements.GetString("/T");
        }

        public string FieldName { get; }

        // The field dictionary, made in the document on first use.
        internal PdfDictionary GetDictionary(PdfDocument document)
        {
            if (_dictionary == null)
            {
                _dictionary = new PdfDictionary(document);
                document.Internals.AddObject(_dictionary);
                _dictionary.Elements.SetName("/FT", _type);
                _dictionary.Elements.SetString("/T", FieldName);
                _dictionary.Elements["/Kids"] = new PdfArray(document);
            }
            return _dictionary;
        }
    }

    public class SignatureField : Field
    {
        private readonly List<SignatureFieldView> _widgets = new List<SignatureFieldView>();

        public SignatureField(string name) : base("/Sig", name)
        {
        }

        // A field read from the document: its widgets are its /Kids, or the field itself when
        // field and widget share one dictionary.
        internal SignatureField(PdfDictionary dictionary) : base(dictionary)
        {
            PdfArray kids = dictionary.Elements.GetArray("/Kids");
            if (kids == null)
            {
                AddRead(dictionary);
                return;
            }
            foreach (PdfItem kid in kids.Elements)
            {
                AddRead((kid as PdfReference)?.Value as PdfDictionary ?? kid as PdfDictionary);
            }
        }

        public IReadOnlyList<SignatureFieldView> Widgets => _widgets;

        private void AddRead(PdfDictionary widget)
        {
            if (widget?.Elements.GetName("/Subtype") == "/Widget")
            {
                _widgets.Add(new SignatureFieldView(this, Boundary.From(widget.Elements.GetRectangle("/Rect"))) { Dictionary = widget });
            }
        }

        internal void AddWidget(SignatureFieldView widget, PdfDictionary dict, PdfDocument document)
        {
            PdfDictionary field = GetDictionary(document);
            dict.Elements.SetReference("/Parent", field);
            PdfArray kids = field.Elements.GetArray("/Kids");
            if (kids == null)
            {
                kids = new PdfArray(document);
                field.Elements["/Kids"] = kids;
            }
            kids.Elements.Add(dict.Reference);
            _widgets.Add(widget);
        }
    }
}
