/*
 * Holds an Apitron rasterizer document, a logger and a 96 dpi render resolution, and exposes how
 * many pages the document has.
 */
using System;

using Apitron.PDF;
using Apitron.PDF.Kit;
using Apitron.PDF.Rasterizer;
using Apitron.PDF.Rasterizer.Configuration;

using BelraTix.server;

namespace BelraTix.Pdf
{
    public partial class PdfDocument : IDisposable
    {
        private Apitron.PDF.Rasterizer.Document document;
        private ILogger logger;
        private float resolution = 96f; //Risoluzione immagine 96dpi
        private bool disposed = false;

        public Int32 Count
        {
            // Read from the wrapped document on every access, with no caching.
            get { return document.Pages.Count; }
        }
    }
}
