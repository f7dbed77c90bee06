using GalaSoft.MvvmLight;

namespace BelraTix.ViewModel
{
    /// <summary>
    /// View model di una pagina del documento, mostrata dal controllo PdfPage.
    /// </summary>
    public class PageViewModel : ViewModelBase, IViewModel
    {
        /// <summary>
        /// Dopo Freeze la pagina non avvisa più la vista.
        /// </summary>
        private bool congelato;

        public PageViewModel(Apitron.PDF.Rasterizer.Page page, Apitron.PDF.Rasterizer.PageCollection pages)
        {
            Page = page;
            Pages = pages;
        }

        public Apitron.PDF.Rasterizer.Page Page { get; }

        /// <summary>
        /// Tutte le pagine del documento, per il conteggio "pagina / totale".
        /// </summary>
        public Apitron.PDF.Rasterizer.PageCollection Pages { get; }

        /// <summary>
        /// Avvisa la vista che tutta la pagina va riletta.
        /// </summary>
        public void Invalidate()
        {
            if (!congelato)
            {
                RaisePropertyChanged(string.Empty);
            }
        }

        public void Freeze()
        {
            congelato = true;
        }
    }
}
