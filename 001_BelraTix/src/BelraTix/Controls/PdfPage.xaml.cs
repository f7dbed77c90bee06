using BelraTix.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace BelraTix.Controls
{
    /// <summary>
    /// Controllo associato all'oggetto View ViewModel nel contesto della gestione grafica delle pagine.
    /// </summary>
    public partial class PdfPage : UserControl, IControl<PageViewModel>
    {
        #region Private Members

        //Indica se la visualizzazione della pagina è ancora in fase di caricamento.
        private bool loading = true;

        #endregion

        #region Public Members

        //Viewmodel corrispondente
        public PageViewModel ViewModel { get; set; }

        #endregion
    }
}
