using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Apitron.PDF.Kit.Interactive.Forms;
using BelraTix.server;
using BelraTix.service.Controller;
using BelraTix.Utility.File;
using GalaSoft.MvvmLight.Command;

namespace BelraTix.ViewModel
{
    public partial class HomePageViewModel
    {
        public HomePageViewModel()
        {
            TavolettaCommand = new RelayCommand(VaiSuTavoletta_STU_5);
            ConfigurationCommand = new RelayCommand(ApriConfigurazione);
            AllegaCommand = new RelayCommand(ApriGestioneAllegati);
        }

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

        /// <summary>
        /// Avvio con argomenti (BelraTix.exe "a.pdf" "b.pdf"): apre il primo documento, gli altri
        /// attendono nella coda.
        /// </summary>
        public void AvviaConArgomenti(string[] args)
        {
            argomenti = args;
            runWithArguments = argomenti.Length > 0;
            fileDaFirmare = argomenti.ToList();
            codaFile = new Queue<string>(fileDaFirmare);
            ApriProssimoDocumento();
        }

        /// <summary>
        /// Apre il documento in testa alla coda: pagine dal Rasterizer, campi dal Kit.
        /// </summary>
        private void ApriProssimoDocumento()
        {
            if (codaFile.Count == 0)
            {
                return;
            }
            percorsoFileCorrente = codaFile.Dequeue();
            nomeFileCorrente = Path.GetFileName(percorsoFileCorrente);
            streamDocumento = new MemoryStream(File.ReadAllBytes(percorsoFileCorrente));
            Document = new Apitron.PDF.Rasterizer.Document(streamDocumento);
            FixDocument = new Apitron.PDF.Kit.FixedDocument(streamDocumento);
        }

        /// <summary>
        /// Fine della sessione di firma. Con Ok le firme vanno nei campi del documento, salvato col suo
        /// nome in DirDocumentiFirmati; con Ok o Annulla si scrive poi &lt;nome&gt;.status.xml, lo stato
        /// della sessione, e si apre il documento che segue nella coda.
        /// </summary>
        public void ConcludiFirma(FormSTU_530 form)
        {
            if (!form.OkClicked && !form.CancelClicked)
            {
                return;
            }
            pathDocumentoFirmato = Path.Combine(DirDocumentiFirmati, nomeFileCorrente);
            if (form.OkClicked)
            {
                var campiFirma = FixDocument.AcroForm.Fields.OfType<SignatureField>().ToList();
                foreach (Campo campo in form.GetSignedFields().Campi.Where(c => !string.IsNullOrEmpty(c.Valore?.FirmaImgBase64)))
                {
                    campiFirma.First(f => Name.Get(f).Replace("_", ".") == campo.Id).Widgets[0].SetImage(Convert.FromBase64String(campo.Valore.FirmaImgBase64));
                }
                using (var file = File.Create(pathDocumentoFirmato))
                {
                    FixDocument.Save(file);
                }
            }
            using (var file = File.Create(Path.ChangeExtension(pathDocumentoFirmato, ".status.xml")))
            {
                new XmlSerializer(typeof(FirmaInfoStato)).Serialize(file, form.GetStatus());
            }
            ApriProssimoDocumento();
        }
    }
}
