/*
 * Wraps an Apitron Rasterizer document read from a stream and reports a page's size in points. On
 * Dispose it drops the document and marks itself disposed.
 */
using System.IO;
using System.Linq;
using BelraTix.server;

namespace BelraTix.Pdf
{
    public partial class PdfDocument
    {
        public PdfDocument(Stream stream, ILogger logger)
        {
            this.logger = logger;
            document = new Apitron.PDF.Rasterizer.Document(stream);
        }

        /// <summary>
        /// Dimensioni della pagina (indice da 0) in punti, 1/72 di pollice.
        /// </summary>
        public void GetPagePhysicalSize(int page, out float width, out float height)
        {
            // An index past the last page makes ElementAt throw ArgumentOutOfRangeException.
            var pagina = document.Pages.ElementAt(page);
            width = (float)pagina.Width;
            height = (float)pagina.Height;
        }

        public void Dispose()
        {
            // The stream given to the constructor is not closed here.
            document = null;
            disposed = true;
        }
    }
}
