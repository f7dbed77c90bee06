using BelraTix.Wind;

namespace BelraTix.ViewModel
{
    public partial class HomePageViewModel
    {
        /// <summary>
        /// Apre le impostazioni con un view model che conosce la finestra.
        /// </summary>
        private void ApriConfigurazione()
        {
            var finestra = new WinConfiguration();
            finestra.DataContext = new WinConfigurationViewModel(finestra);
            finestra.ShowDialog();
        }

        /// <summary>
        /// Apre la gestione degli allegati per questa pagina principale.
        /// </summary>
        private void ApriGestioneAllegati()
        {
            var finestra = new GestioneAllegati();
            finestra.DataContext = new AttachmentPageViewModel(finestra, this);
            finestra.ShowDialog();
        }
    }
}
