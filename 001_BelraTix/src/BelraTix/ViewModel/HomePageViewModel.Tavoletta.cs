using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using Apitron.PDF.Kit.Interactive.Forms;
using BelraTix.service.Controller;
using BelraTix.Utility.File;

namespace BelraTix.ViewModel
{
    public partial class HomePageViewModel
    {
        /// <summary>
        /// File allegati, riconosciuti dal nome.
        /// </summary>
        public ObservableCollection<FileDaFirmare> listaFileAllegati { get; } = new ObservableCollection<FileDaFirmare>();

        /// <summary>
        /// Falso quando la coda dei file (codaFile) è stata disattivata.
        /// </summary>
        public bool CodaFileIsEnabled { get; set; } = true;

        /// <summary>
        /// Copre il documento mentre la tavoletta è aperta.
        /// </summary>
        private void NascondiFile()
        {
            VisibleOverOpacityOnTabletOpen = Visibility.Visible;
            RaisePropertyChanged(nameof(VisibleOverOpacityOnTabletOpen));
        }

        /// <summary>
        /// I tasti della STU-530 sono disegnati da STU_530Helper quando la schermata di firma si apre.
        /// </summary>
        private void SettaFunzioniTastiarioSTU530_Modalita_Firma()
        {
            Trace.WriteLine("SettaFunzioniTastiarioSTU530_Modalita_Firma()");
        }

        /// <summary>
        /// Durante la firma restano attivi solo lo scorrimento delle pagine e lo zoom.
        /// </summary>
        private void ConfiguraToolBarPerTabletEntrata()
        {
            ImgApriIsEnabled = false;
            ImgTextIsEnabled = false;
            ImgSalvaIsEnabled = false;
            ImgStampaIsEnabled = false;
            ImgMailIsEnabled = false;
            ImgSteppingIsEnabled = false;
            ImgDeviceIsEnabled = false;
            ImgAggiungiFirmaIsEnabled = false;
            ImgUndoIsEnabled = false;
            ImgScannerIsEnabled = false;
            ImgAllegaIsEnabled = false;
        }

        /// <summary>
        /// Fa rileggere alla vista i tasti disattivati per la tavoletta.
        /// </summary>
        private void VisualizzaFunzioniDisabilitatePerTablet()
        {
            RaisePropertyChanged(nameof(ImgApriIsEnabled));
            RaisePropertyChanged(nameof(ImgTextIsEnabled));
            RaisePropertyChanged(nameof(ImgSalvaIsEnabled));
            RaisePropertyChanged(nameof(ImgStampaIsEnabled));
            RaisePropertyChanged(nameof(ImgMailIsEnabled));
            RaisePropertyChanged(nameof(ImgSteppingIsEnabled));
            RaisePropertyChanged(nameof(ImgDeviceIsEnabled));
            RaisePropertyChanged(nameof(ImgAggiungiFirmaIsEnabled));
            RaisePropertyChanged(nameof(ImgUndoIsEnabled));
            RaisePropertyChanged(nameof(ImgScannerIsEnabled));
            RaisePropertyChanged(nameof(ImgAllegaIsEnabled));
        }

        /// <summary>
        /// Il tasto è disegnato da STU_530Helper sulla schermata di firma.
        /// </summary>
        private void VisualizzaTastoTestaVertIntero_STU530_ModFirma()
        {
            Trace.WriteLine("VisualizzaTastoTestaVertIntero_STU530_ModFirma()");
        }

        /// <summary>
        /// Vero per un campo da non passare al servizio. Il codice non dice quali campi escludere,
        /// quindi nessuno viene escluso.
        /// </summary>
        private static bool TrovatoFreeCamp(SignatureField campo)
        {
            return false;
        }

        /// <summary>
        /// Campi da riposizionare. Il codice non ne indica nessuno, quindi l'elenco è vuoto.
        /// </summary>
        private List<Campo> GestioneCampiDaSpostare()
        {
            return new List<Campo>();
        }

        /// <summary>
        /// Vero quando i campi vanno trattati in modalità demo.
        /// </summary>
        private bool GestioneDemoCampi()
        {
            return ModalitaDemo;
        }
    }
}
