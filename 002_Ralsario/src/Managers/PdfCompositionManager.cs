/*
 * Adds form fields and annotations to an existing PDF with the Apitron kit and returns the result
 * in a new stream. Compose loads the document, and PrepareDocument sends each field description to
 * a builder chosen by its Type. Each builder maps the field's 1-based page onto an existing page
 * and keeps the requested box inside that page's crop box. The signature builder numbers its
 * fields and link annotations with _numSign, which Compose resets. Builder errors are logged and
 * swallowed, so one bad field does not stop the others.
 */
using System;
using System.Linq;

using Apitron.PDF.Kit.FixedLayout;
using Apitron.PDF.Kit.FixedLayout.Document;
using Apitron.PDF.Kit.FixedLayout.Resources.XObjects;
using Apitron.PDF.Kit.FlowLayout.Content;
using Apitron.PDF.Kit.Interactive.Annotations;
using Apitron.PDF.Kit.Interactive.Forms;
using Apitron.PDF.Kit.Styles.Appearance;
using IO = System.IO;

using Apitron.PDF.Kit;
using Ralsario.Models;
using Apitron.PDF.Kit.Styles;
using NLog;

namespace Ralsario.Managers
{
    public class PdfCompositionManager
    {
        // NLog
        private ILogger _logger;
        
        /// <summary>
        /// Counts the signatures created so far in the current document. The count feeds the sig_
        /// field names and the ann_ link annotations, and it stands in for the sequence when a
        /// field has none.
        /// </summary>
        private int _numSign;
        
        /// <summary>
        /// A static constructor runs once, before the first instance is created, so the library
        /// license is set before any document is opened.
        /// </summary>
        static PdfCompositionManager() {
            Apitron.Licensing.KitLicense.SetLicense("YOUR_APITRON_LICENSE_KEY");
        }

        public PdfCompositionManager(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Compares the enum member name of the document's standard with the literal "PDFA"; any
        /// other name returns false.
        /// </summary>
        public bool IsPdfA(FixedDocument document)
        {
            return Enum.GetName(typeof(PdfStandard), document.PdfStandard).ToString() == "PDFA";
        }

        /// <summary>
        /// With no fields the input stream comes back unchanged. Otherwise the caller gets a new
        /// MemoryStream rewound to position 0, or null when loading or saving throws, and the error
        /// is logged.
        /// </summary>
        public IO.Stream Compose(IO.Stream pdfStream, PdfFields[] fields)
        {
            if (fields == null || fields.Length == 0)
                return pdfStream;

            try
            {
                _numSign = 0;

                IO.Stream stream = null;
                    using (FixedDocument document = new FixedDocument(pdfStream))
                    {
                        PrepareDocument(document, fields);

                        // Documents older than PDF 1.7 are raised to 1.7 before saving; newer
                        // versions are kept as they are.
                        if (document.PdfVersion < PdfVersion.PDF17)
                            document.PdfVersion = PdfVersion.PDF17;

                        stream = new IO.MemoryStream();
                        document.Save(stream);
                        stream.Seek(0, IO.SeekOrigin.Begin);
                    }
                return stream;
            }
            catch (Exception x)
            {
                _logger?.Error(x, "Errore su composizione documento");
            }
            return null;
        }

        private bool PrepareDocument(FixedDocument document, PdfFields[] fields)
        {
            _numSign = 0;

            foreach (PdfFields field in fields)
            {
                // Type is lower-cased, so "SIG" and "sig" both match, and a null or unknown type
                // goes to the text builder. The builders' bool results are ignored, so this method
                // always returns true.
                switch (field.Type?.ToLower())
                {
                    case "sig":
                        CreateSignature(document, field);
                        break;

                    case "txt":
                        CreateText(document, field);
                        break;

                    case "dt":
                        CreateDate(document, field);
                        break;

                    case "chk":
                        CreateSignCheck(document, field);
                        break;

                    default:
                        CreateText(document, field);    // default lo trvo testo
                        break;
                }
            }
            return true;
        }

        private bool CreateSignature(FixedDocument document, PdfFields field)
        {
            try
            {
                int pageInd = CheckAndGetPage(field.Page, document);

                // 2019/09/27 a volte il parametro posizione va fuori dalla pagina
                Boundary boundary = CheckAndGetBoundary(field, document.Pages[pageInd].Boundary.CropBox);

                // The counter advances before the field is added, so a signature that later throws
                // still uses up a number. Example: the second signature on page 3 gets pageInd 2
                // and the identity "sig_2_2".
                _numSign++;
                string identity = "sig_" + _numSign.ToString() + "_" + pageInd.ToString();

                SignatureField sig1 = new SignatureField(identity);
                SignatureFieldView sigAnnot = new SignatureFieldView(sig1, boundary)
                {
                    Identity = identity,
                    Contents = field.Name,
                    Flags = AnnotationFlags.Print | AnnotationFlags.Locked
                };
             
                // add widget annotation to the page
                document.Pages[pageInd].Annotations.Add(sigAnnot);
                // add the field to the acroform
                document.AcroForm.Fields.Add(sig1);

                // A Seq of zero or less falls back to the signature counter, so the first
                // signature without a sequence gets seq 1.
                int seq = field.Seq;
                if (seq <= 0)
                    seq = _numSign;

                // #ESIGN la sua associazione al firmatario viene fatta in alto per singola firma della libreria Ralsario
                LinkAnnotation linkAnnotation = CreateLinkAnnotation(_numSign, pageInd, seq);

                // non va messo sulla pagina ma lo allego alla prima dell'elenco
                document.Pages[0].Annotations.Add(linkAnnotation);

                _logger?.Info ("Creato campo firma '" + field.Name + "'");

                return true;
            }
            catch (Exception x)
            {
                _logger?.Error(x, "Errore su creazione campo firma '" + field.Name + "'");
            }
            return false;
        }

        /// <summary>
        /// Turns the 1-based page into a 0-based index: zero or negative pages map to the first
        /// page and pages past the end to the last. Example: page 7 of a 5-page document gives
        /// index 4. A document with no pages gives -1, and the caller's Pages lookup then throws
        /// into its catch.
        /// </summary>
        private int CheckAndGetPage(int page, FixedDocument document)
        {
            // 2022/03/11 A volte riceve pagina gestione nuova "Last", prime linea di protezione
            int pageInd = (page <= 0) ? 0 : page - 1;
            if (pageInd >= document.Pages.Count)
                pageInd = document.Pages.Count - 1;

            return pageInd;
        }

        /// <summary>
        /// Missing or non-positive sizes get defaults by type: text and date 100x20, sig 150x50,
        /// chk 20x20. An unlisted type leaves both sizes at 0, and the following lines turn that
        /// into 100x20.
        /// </summary>
        private Boundary CheckAndGetBoundary(PdfFields field, Boundary pageBoundary)
        {
            // 2019/09/27 a volte il parametro posizione va fuori dalla pagina
            int width = 0;
            int height = 0;
            switch (field.Type?.ToLower())
            {
                case "txt":
                case "dt":
                case "":
                case null:      //    Default
                    width = (field.Width <= 0) ? 100 : field.Width;
                    height = (field.Height <= 0) ? 20 : field.Height;    // 2019/09/27 In caso di testo il parametro padezza non valido, rimetto il default
                    break;
                case "sig":
                    width = (field.Width <= 0) ? 150 : field.Width;
                    height = (field.Height <= 0) ? 50 : field.Height;    // 2019/09/27 In caso di testo il parametro padezza non valido, rimetto il default
                    break;
                case "chk":
                    width = (field.Width <= 0) ? 20 : field.Width;
                    height = (field.Height <= 0) ? 20 : field.Height;    // 2019/09/27 In caso di testo il parametro padezza non valido, rimetto il default
                    break;
            }

            // 2019/11/04 serve normalizzare perchè i valori -1 vengono interpretati.
            if (width <= 0) width = 100;
            if (height <= 0) height = 20;

            // 2019/09/27 Tengo i parametri nel foglio
            int left = field.X;
            int bottom = field.Y;

            // 2019/09/27 Testo non va nel foglio
            left = (left < pageBoundary.Left) ? (int)pageBoundary.Left : left;
            left = (left + width > pageBoundary.Right) ? (int)pageBoundary.Right - width : left;
            bottom = (bottom < pageBoundary.Bottom) ? (int)pageBoundary.Bottom : bottom;
            bottom = (bottom + height > pageBoundary.Top) ? (int)pageBoundary.Top - height : bottom;
           
            return new Apitron.PDF.Kit.FixedLayout.Boundary(
                left,
                bottom,
                left + width,
                bottom + height);
        }

        /// <summary>
        /// Builds a printable, locked free-text annotation whose appearance shows field.Value at
        /// the size of the clamped box.
        /// </summary>
        private bool CreateText(FixedDocument document, PdfFields field)
        {
            try
            {
                int pageInd = CheckAndGetPage(field.Page, document);

                // 2019/09/27 a volte il parametro posizione va fuori dalla pagina
                Boundary boundary = CheckAndGetBoundary(field, document.Pages[pageInd].Boundary.CropBox);

                // Creiamo testo, serve un annotation
                FreeTextAnnotation textAnnotation = new FreeTextAnnotation(boundary);
                // Without a Name, the identity is the local time to the millisecond.
                string identity = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                if (!string.IsNullOrEmpty(field.Name))
                    identity = field.Name;

                textAnnotation.Flags = AnnotationFlags.Print | AnnotationFlags.Locked;

                textAnnotation.Identity = identity;

                textAnnotation.Title = "";
                // Any non-zero Req sets the Title to "required"; otherwise the Title stays empty.
                if (field.Req != 0)
                    textAnnotation.Title = "required";

                // normalAppearance
                 textAnnotation.Appearance.Normal = CreateNormalAppearance(field.Value,
                    (int) textAnnotation.Boundary.Width,
                    (int) textAnnotation.Boundary.Height); ;

                // add text annotation to the page
                document.Pages[pageInd].Annotations.Add(textAnnotation);

                _logger?.Info("Creato campo testo '" + identity + "' con valore '" + field.Value + "'");

                return true;
            }
            catch (Exception x)
            {
                _logger?.Error(x, "Errore creazione campo testo '" + field.Name + "' con valore '" + field.Value + "'");
            }
            return false;
        }

        /// <summary>
        /// Stamps today's local date as dd/MM/yyyy and ignores field.Value. The same string is
        /// drawn in the appearance and stored in Tag.
        /// </summary>
        private bool CreateDate(FixedDocument document, PdfFields field)
        {

            try
            {
                string displayDate = System.DateTime.Now.ToString("dd/MM/yyyy");

                int pageInd = CheckAndGetPage(field.Page, document);

                // 2019/09/27 a volte il parametro posizione va fuori dalla pagina
                Boundary boundary = CheckAndGetBoundary(field, document.Pages[pageInd].Boundary.CropBox);

                FreeTextAnnotation dateTextAnnotation = new FreeTextAnnotation(boundary);

                // normalAppearance
                dateTextAnnotation.Appearance.Normal = CreateNormalAppearance(displayDate,
                    (int) boundary.Width,
                    (int) boundary.Height); ;

                dateTextAnnotation.Tag = displayDate;

                // Assegna al campo identità data + nome diverso nel solo caso il nome sia diverso da vuoto
                string nomeCampo = "";
                // An empty Name gives the identity "dt_", so unnamed date fields share one
                // identity. The Title is "required" whatever Req holds.
                if (!string.IsNullOrEmpty(field.Name))
                    nomeCampo = field.Name;
                // Besides Print and Locked, date fields also get LockedContents, which text fields
                // do not.
                dateTextAnnotation.Flags = AnnotationFlags.Print | AnnotationFlags.Locked | AnnotationFlags.LockedContents ;
                dateTextAnnotation.Identity = "dt_" + nomeCampo;
                dateTextAnnotation.Title = "required";

                // add text annotation to the page
                document.Pages[pageInd].Annotations.Add(dateTextAnnotation);

                // Each date field adds one more zero-sized widget with the identity wdga_Date to
                // the first page, whatever page the date itself is on.
                WidgetAnnotation widgetAnnotation = new WidgetAnnotation(new Boundary(0, 0, 0, 0), AnnotationFlags.Print);
                widgetAnnotation.Identity = "wdga_Date";

                document.Pages[0].Annotations.Add(widgetAnnotation);

                _logger?.Info("Creato campo data '" + field.Name + "' con valore '" + displayDate + "'");

                return true;
            }
            catch (Exception x)
            {
                _logger?.Error(x, "Errore creazione campo data '" + field.Name + "'");
            }
            return false;
        }

        /// <summary>
        /// Creates a signature field and its view as CreateSignature does, but names it from
        /// field.Name, sets only the Print flag, adds no link annotation and leaves _numSign
        /// unchanged.
        /// </summary>
        private bool CreateSignCheck(FixedDocument document, PdfFields field)
        {

            try
            {
                // #CHECK_TABLE
                int pageInd = CheckAndGetPage(field.Page, document);

                // Fix 27/09/2019
                Boundary boundary = CheckAndGetBoundary(field, document.Pages[pageInd].Boundary.CropBox);

                string name = field.Name;
                // Any non-zero Req adds "_req" to the name, so "c1" becomes "c1_req".
                if (field.Req != 0)
                {
                    name += "_req";                   // 2019/11/20 Stringa "_req" richiesta da tutti in estensiopne nome
                }

                SignatureField sig1 = new SignatureField(name);
                SignatureFieldView sigFieldAnnot = new SignatureFieldView(sig1, boundary)
                {
                    Identity = name,
                    Flags = AnnotationFlags.Print,
                };

                // add widget annotation to the page
                document.Pages[pageInd].Annotations.Add(sigFieldAnnot);
                // add the field to the acroform
                document.AcroForm.Fields.Add(sig1);


                _logger?.Info("Creato campo check tavoletta '" + field.Name + "'");

                return true;
            }
            catch (Exception x)
            {
                _logger?.Error(x, "Errore creazione campo data '" + field.Name + "'");
            }
            return false;
        }



        /// <summary>
        /// Each appearance is named with a new GUID in "N" form, so appearances get distinct names.
        /// Text is Helvetica 10, black, in a transparent block as large as the box. Because
        /// LineHeight equals the height and the text is bottom-aligned, a single line sits at the
        /// bottom.
        /// </summary>
        private FixedContent CreateNormalAppearance(string value, int width, int height)
        {
            FixedContent normalAppearance1 =
                new FixedContent(Guid.NewGuid().ToString("N"), new Apitron.PDF.Kit.FixedLayout.Boundary(0, 0, width, height));


            Apitron.PDF.Kit.FlowLayout.Content.TextBlock textBlock = new Apitron.PDF.Kit.FlowLayout.Content.TextBlock(value)
            {
                Font = new Apitron.PDF.Kit.Styles.Text.Font(Apitron.PDF.Kit.FixedLayout.Resources.Fonts.StandardFonts.Helvetica, 10),
                Display = Apitron.PDF.Kit.Styles.Appearance.Display.Block,
                Color = Apitron.PDF.Kit.Styles.RgbColors.Black,
                Width = width,
                Height = height,
                Background = Apitron.PDF.Kit.Styles.RgbColors.Transparent,
                LineHeight = height,
                VerticalAlign = Apitron.PDF.Kit.Styles.Appearance.VerticalAlign.Bottom,
            };

            // A square box, such as a 20x20 text field, also gets a solid black border and centred
            // text.
            if (width == height)
            {
                textBlock.Border = Apitron.PDF.Kit.Styles.Appearance.Border.Solid;
                textBlock.BorderColor = Apitron.PDF.Kit.Styles.RgbColors.Black;
                textBlock.Align = Apitron.PDF.Kit.Styles.Appearance.Align.Center;
            }

            normalAppearance1.Content.AppendContentElement(textBlock, width, height);

            return normalAppearance1;
        }

        /// <summary>
        /// Builds a zero-sized printable link that ties a signature to its page and sequence:
        /// Contents is ann_&lt;numSign&gt;_&lt;page&gt;_&lt;seq&gt;, and Identity is the same
        /// without seq. Example: signature 2 on page index 2 with seq 5 gives Contents "ann_2_2_5"
        /// and Identity "ann_2_2". The page is the 0-based index.
        /// </summary>
        private LinkAnnotation CreateLinkAnnotation(int numSign, int page, int seq)
        {
            // create the link annotation for the signature
            LinkAnnotation linkAnnotation = new LinkAnnotation(new Boundary(0, 0, 0, 0));
            linkAnnotation.PageNumber = page;
            linkAnnotation.Flags = AnnotationFlags.Print;
            linkAnnotation.Contents = "ann_" + numSign.ToString() + "_" + page.ToString() + "_" + seq.ToString();

            // questa annotation sarà associata alla sola firma
            linkAnnotation.Identity = "ann_" + numSign.ToString() + "_" + page.ToString();

            return linkAnnotation;
  
        }

    }
}
