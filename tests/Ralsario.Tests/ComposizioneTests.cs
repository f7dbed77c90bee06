/*
 * Tests that the composition run inside RequestManager.Parse places annotations and form fields in
 * the written PDF. Each test builds a blank two-page A4 PDF, sends it as base64 in a RequestData
 * together with field descriptions, lets Parse write the composed file into a temporary folder,
 * then reopens that file with PDFsharp. Annotations are found by their /NM name on a given page,
 * and AcroForm fields by their /T name. xUnit makes a new instance for each test, so every test
 * gets its own folder, which Dispose deletes with its contents.
 */
using System;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using Ralsario.Models;
using Xunit;

namespace Ralsario.Tests
{
    public class ComposizioneTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance gets a folder name
        /// that no other test shares.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "composizione_" + Guid.NewGuid().ToString("N"));

        public ComposizioneTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Parse_ComponeCampiEAnnotazioni()
        {
            // Page here counts from 1, so Page = 1 lands on doc.Pages[0] and Page = 2 lands on
            // doc.Pages[1].
            var file = Componi(
                new PdfFields { Type = "sig", Name = "Firma", X = 100, Y = 100, Page = 2 },
                new PdfFields { Type = "txt", Name = "Nome", Value = "Mario Rossi", Req = 1, X = 50, Y = 700, Page = 1 },
                new PdfFields { Type = "dt", Name = "Data", X = 50, Y = 650, Page = 1 },
                new PdfFields { Type = "chk", Name = "Consenso", Req = 1, X = 50, Y = 600, Page = 1 },
                new PdfFields { Name = "Note", Value = "nota", X = 50, Y = 550, Page = 1 });

            using (var doc = PdfReader.Open(file, PdfDocumentOpenMode.Import))
            {
                // PDFsharp keeps the version times ten, so 17 means PDF 1.7.
                Assert.True(doc.Version >= 17);
                var sig = Annotazione(doc, 1, "sig_1_1");
                // A signature widget is expected to be 150 wide and 50 tall from its X,Y corner:
                // 100 + 150 = 250 and 100 + 50 = 150.
                Assert.Equal(new[] { 100.0, 100, 250, 150 }, Rect(sig));
                Assert.Equal("Firma", sig.Elements.GetString("/Contents"));
                Assert.Equal("sig_1_1", Campo(doc, "sig_1_1").Elements.GetString("/T"));
                Assert.Same(Campo(doc, "sig_1_1"), sig.Elements.GetDictionary("/Parent"));
                Assert.Equal("ann_1_1_1", Annotazione(doc, 0, "ann_1_1").Elements.GetString("/Contents"));

                var txt = Annotazione(doc, 0, "Nome");
                Assert.Equal("/FreeText", txt.Elements.GetName("/Subtype"));
                Assert.Equal("required", txt.Elements.GetString("/T"));
                Assert.Contains("(Mario Rossi) Tj", Aspetto(txt));
                Assert.Contains("(nota) Tj", Aspetto(Annotazione(doc, 0, "Note")));

                Assert.Contains("(" + DateTime.Now.ToString("dd/MM/yyyy") + ") Tj", Aspetto(Annotazione(doc, 0, "dt_Data")));
                Assert.Equal("/Widget", Annotazione(doc, 0, "wdga_Date").Elements.GetName("/Subtype"));

                Assert.Equal("/Sig", Campo(doc, "Consenso_req").Elements.GetName("/FT"));
                // A "chk" entry is expected to become a signature field named with a "_req"
                // suffix, drawn as a 20 by 20 square at X,Y: 50 + 20 = 70 and 600 + 20 = 620.
                Assert.Equal(new[] { 50.0, 600, 70, 620 }, Rect(Annotazione(doc, 0, "Consenso_req")));
            }
        }

        [Fact]
        public void Parse_RiportaPaginaEPosizioneNelFoglio()
        {
            // Out-of-range pages and positions are expected to be pulled back onto the sheet. Page
            // 0 becomes the first page and Page 9 becomes the last page, and the coordinates are
            // kept inside 595 by 842.
            var file = Componi(
                new PdfFields { Type = "sig", Name = "Prima", X = -10, Y = -10, Page = 0 },
                new PdfFields { Type = "sig", Name = "Ultima", X = 9999, Y = 9999, Page = 9 },
                new PdfFields { Type = "txt", Name = "Testo", Value = "x", X = 9999, Y = -5, Height = -1, Page = 5 });

            using (var doc = PdfReader.Open(file, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(new[] { 0.0, 0, 150, 50 }, Rect(Annotazione(doc, 0, "sig_1_0")));
                // 9999 is clamped so the 150 by 50 box ends at the page edge: 595 - 150 = 445 and
                // 842 - 50 = 792.
                Assert.Equal(new[] { 445.0, 792, 595, 842 }, Rect(Annotazione(doc, 1, "sig_2_1")));
                // A text box is expected to be 100 by 20, and Height = -1 does not shrink it. X is
                // clamped to 595 - 100 = 495, and Y = -5 is clamped to 0.
                Assert.Equal(new[] { 495.0, 0, 595, 20 }, Rect(Annotazione(doc, 1, "Testo")));
            }
        }

        // Compose runs inside Parse; the composed PDF is the file that Parse writes.
        private string Componi(params PdfFields[] campi)
        {
            // This ConfigurationManager is the program's own class, built with a logger.
            // DirDaFirmare points Parse at the temporary folder.
            var config = new ConfigurationManager(NLog.LogManager.GetCurrentClassLogger()) { DirDaFirmare = dir };
            var request = new RequestData
            {
                SID = "s1",
                Pdf = new[] { Convert.ToBase64String(DuePagine()) },
                PdfValue = new[] { new PdfValues { Fields = campi } },
            };
            // Single fails the test unless Parse reports exactly one written file for the one
            // input PDF.
            var signData = new RequestManager(config, new Managers.PdfCompositionManager(config.Logger)).Parse(request);
            return signData.PDF_Names.Single();
        }

        // Two A4 pages, 595 x 842 points.
        private static byte[] DuePagine()
        {
            using (var doc = new PdfDocument())
            using (var stream = new MemoryStream())
            {
                doc.AddPage();
                doc.AddPage();
                // Passing false keeps the MemoryStream open, so ToArray can still read it.
                doc.Save(stream, false);
                return stream.ToArray();
            }
        }

        private static PdfDictionary Risolvi(PdfItem item)
        {
            // Turns an indirect reference into its object. A direct dictionary passes through
            // unchanged, and anything else gives null.
            return (item as PdfReference)?.Value as PdfDictionary ?? item as PdfDictionary;
        }

        private static PdfDictionary Annotazione(PdfDocument doc, int page, string nome)
        {
            // Single throws when no annotation carries the name or when more than one does, so a
            // missing or duplicated name fails the test.
            return doc.Pages[page].Elements.GetArray("/Annots").Elements.Select(Risolvi)
                .Single(a => a.Elements.GetString("/NM") == nome);
        }

        private static PdfDictionary Campo(PdfDocument doc, string nome)
        {
            return doc.Internals.Catalog.Elements.GetDictionary("/AcroForm").Elements.GetArray("/Fields").Elements
                .Select(Risolvi).Single(f => f.Elements.GetString("/T") == nome);
        }

        private static double[] Rect(PdfDictionary annot)
        {
            var r = annot.Elements.GetRectangle("/Rect");
            return new[] { r.X1, r.Y1, r.X2, r.Y2 };
        }

        private static string Aspetto(PdfDictionary annot)
        {
            var form = annot.Elements.GetDictionary("/AP").Elements.GetDictionary("/N");
            // UnfilteredValue gives the decoded content stream. Mapping each byte to one char lets
            // operators such as "(nota) Tj" be searched as text.
            return new string(form.Stream.UnfilteredValue.Select(b => (char)b).ToArray());
        }
    }
}
