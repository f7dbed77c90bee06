/*
 * Base view model that holds the open PDF in two Apitron forms, the current page, rendering
 * toggles, folder paths and colour brushes. It also holds many static settings that all instances
 * share. Setting Document subscribes Navigator_PageRendered to that document's navigator. Title,
 * Bookmark and PageViewModel are each derived from the current Page on every read. Static members
 * such as elencoCampiChiave and trovatoCampoFirmato are read or set by HomePageViewModel's tablet
 * flow, so a change made through one instance is visible to all of them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.IO;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BelraTix.Util;
using BelraTix.server;
using BelraTix.Infrastructure;
using System.Security.Cryptography.X509Certificates;
using BelraTix.server.UI;
using BelraTix.signature;
using BelraTix.service.Controller;
using BelraTix.service;

namespace BelraTix.ViewModel
{
    public partial class SuperViewModel : ViewModelBase
    {
        #region DATIBIOMETRICI

        FileStream MurrayBuffer = null;

        //dichiarazione variabili shift + doppio click
        private static string elementPath = string.Empty;
        private static string elementPathModifica = string.Empty;
        private static string elementPathCancella = string.Empty;
        private static string elementPath_NomeVal = string.Empty;
        private static string elementPath_NomeCert = string.Empty;

        #endregion

        #region PROPERTY

        //Salvataggio di tutte le versioni del documento
        public static List<string> pathVersioniPDFDoc = new List<string>();
        /// <summary>
        /// Static, like the version path list above it, so one counter is shared by every view
        /// model instance.
        /// </summary>
        public static int ctrVersione;
        public static string nomeFileOriginale;
        public static string dirFileOriginale;//contine path senza nome doc
        private static bool bottoneOpzioniCliccato = false;

        public string StrAppDir { get; set; }
        //inserimento nuovo parametro per aggiungere pdf corrente in lista nuovoPathFilePDF 
        public string PathFilePDF { get; set; }
        public string DirFileLog { get; set; }
        public string DirAppoDoc { get; set; }
        public string DirFileScansionati { get; set; }
        public static string DirScritturaLicenze { get; set; }
        public string DirCertificatoCifratura { get; set; }
        public static string DirDocumentiDaFirmare { get; set; }
        public static string DirDocumentiFirmati { get; set; }
        public string DirFileConfigurazioni { get; set; }

        public bool ModalitaDemo { get; set; }
        public SolidColorBrush BackGroundTastiAttivi { get; set; }
        public SolidColorBrush BackGroundSfondoFrame { get; set; }
        public SolidColorBrush BackGroundSfondoDocumento { get; set; }
        public SolidColorBrush ColoreBordoFrame { get; set; }

        //Colore pannello di configurazione nuovaDemo
        public SolidColorBrush ColorePannelloConfig { get; set; }

        //Colore che indica la disabilitazione dei dati Biometrici
        public SolidColorBrush ColoreBannerDatiBiometrici { get; set; }

        //Colore che indica la disabilitazione dei dati Biometrici
        public SolidColorBrush ColoreTestoBanner { get; set; }

        public System.IO.FileStream StreamDocument { get; set; }

        private static string StrNameDoc;
        private static string StrPathDoc;
        private static string StrPathDocApp;
        private static string StrCertFast;
        private static string strCert4096;
        private static string strFileCertificat;

        private SolidColorBrush BckGrDr = null;
        private SolidColorBrush FrameBckGr = null;
        private SolidColorBrush BckGrDoc = null;

        /// <summary>
        /// Static, so this setting is shared by all instances rather than held per view model.
        /// </summary>
        public static bool GestioneConSCAIbridge { get; set; }

        //NUOVA DEMO gestione asincrona scansioni di partenza - licenza non trovata o non valida E CERTIFICATI NO LOGIN

        public static bool LicenzaOK { get; set; }
        public static string[] ArrLicenza { get; set; }
        public static bool CertificatiOK { get; set; }
        public static bool StopCicloLetturaDir { get; set; }

        /// <summary>
        /// The rasterizer document supplies Pages, which VaiSuTavoletta renders to JPEG. The Kit
        /// FixedDocument supplies the AcroForm fields read there.
        /// </summary>
        private Apitron.PDF.Rasterizer.Document document;
        private Apitron.PDF.Kit.FixedDocument fixDocument;

        public string subjectOfCertCifratura;
        public string thumbPrintOfCertCifratura;
        public string serialNumberOfCertCifratura;

        public string subjectOfCertSigillo;
        public string thumbPrintOfCertSigillo;
        public string serialNumberOfCertSigillo;

        /// <summary>
        /// Static certificate fields, shared across instances alongside the per-instance subject,
        /// thumbprint and serial strings above.
        /// </summary>
        public static X509Certificate2 certCifratura;
        public static X509Certificate2 certSigillo;

        private static bool subjectCertOk = false;

        public string diskSerialNumber;

        private bool drawText;
        private bool drawPaths;
        private bool drawAnnotations;
        private bool drawAnnotationsText;
        private bool drawImages;

        public static string nomeFileLog;

        public static bool firmaDifferita;

        /// <summary>
        /// Requires Page to be set, because the getter dereferences Page.Bookmark directly.
        /// </summary>
        public string Title
        {
            get
            {
                return Page.Bookmark.Title;
            }
        }

        /// <summary>
        /// The setter subscribes Navigator_PageRendered on each non-null document. Assigning null
        /// stores null without subscribing, and no handler is removed from a document that is
        /// replaced.
        /// </summary>
        public Apitron.PDF.Rasterizer.Document Document
        {
            get
            {
                return document;
            }
            set
            {
                document = value;
                if (document != null)
                    document.Navigator.PageRendered += Navigator_PageRendered;

            }
        }

        public Apitron.PDF.Kit.FixedDocument FixDocument
        {
            get
            {
                return fixDocument;
            }
            set
            {
                fixDocument = value;
            }
        }

        public Apitron.PDF.Rasterizer.Page Page { get; set; }
        public Apitron.PDF.Kit.FixedLayout.Page NativePage { get; }

        private Dictionary<Apitron.PDF.Rasterizer.Page, PageViewModel> pageViewModelCache = new Dictionary<Apitron.PDF.Rasterizer.Page, PageViewModel>();

        /// <summary>
        /// Recomputed on every read from the current Page through GetPageViewModel, so it follows
        /// whatever Page is set at that moment.
        /// </summary>
        public PageViewModel PageViewModel
        {
            get
            {

                return this.GetPageViewModel(Page);
            }
        }

        /// <summary>
        /// Requires Document to be set. VaiSuTavoletta iterates this collection to render each
        /// page.
        /// </summary>
        public Apitron.PDF.Rasterizer.PageCollection Pages
        {
            get { return document.Pages; }
        }

        public Apitron.PDF.Rasterizer.Navigation.Bookmark Bookmark
        {
            get
            {
                return Page.Bookmark;
            }
        }

        /// <summary>
        /// These draw-option setters store the value without raising PropertyChanged.
        /// </summary>
        public bool DrawText
        {
            get
            {
                return drawText;
            }
            set
            {
                drawText = value;
            }
        }

        public bool DrawPaths
        {
            get { return drawPaths; }

            set
            {
                drawPaths = value;
            }
        }

        public bool DrawAnnotations
        {
            get { return drawAnnotations; }

            set
            {
                drawAnnotations = value;
            }
        }

        public bool DrawAnnotationsText
        {
            get { return drawAnnotationsText; }

            set
            {
                drawAnnotationsText = value;
            }
        }

        public bool DrawImages
        {
            get { return drawImages; }

            set
            {
                drawImages = value;
            }
        }
        #endregion

        public static bool documentoConCampiFirma = false;
        public static bool dateGiaImpostate = false;
        public static string defaultAltCampoFirma;
        public static string defaultLarghCampoFirma;
        public static string defaultAltCampoTesto;
        public static string defaultLarghCampoTesto;
        /// <summary>
        /// Set to false by VaiSuTavoletta when the form has no signature fields.
        /// </summary>
        public static bool trovatoCampoFirmato = false;

        public static string defaultColTastiAttivi;
        public static string defaultSfondoFrame;
        public static string defaultSfondoDocumento;
        public static string defaultColBordoFrame;
        public static string defaultColorePannelloConfig;

        public static string defaultColoreBannerDatiBiometrici;
        public static string defaultColoreTestoBanner;

        public static string defaultLogo_1;
        public static string defaultLogo_2;

        public static string defaultLinkSlideShow;
        public static string defaultGiorniPreavvisoScadenzaCertificati;
        private System.Windows.Controls.Page _page;

        /// <summary>
        /// Matched exactly by VaiSuTavoletta using Contains on this array. A field gets a stepping
        /// order from dictStepping only if its id equals one of these 15 entries, so "DT.required"
        /// matches but "DT.1" does not.
        /// </summary>
        public static string[] elencoCampiChiave = { "CHK", "CHK.request", "CHK.required", "DT", "DT.request", "DT.required", "SIG", "SIG.request", "SIG.required", "nta", "nta.request", "nta.required", "TXT", "TXT.request", "TXT.required" };
        private static bool _isMurrayAuth;
        #region Campi Firme

        //PROPERTY VALORI dei dataentry */
        public static string defaulSpessoreTratto;

        #endregion

        #region Campi proprietà documento */
        public static readonly string sig_sequenza_default;
        public static readonly string sig_request_default;
        public static readonly string txt_sequenza_default;
        public static readonly string txt_request_default;
        public static readonly string dt_sequenza_default;
        public static readonly string dt_request_default;
        public static readonly string dt_larghezza_default;
        public static readonly string dt_altezza_default;
        public static readonly string chk_sequenza_default;
        public static readonly string chk_request_default;
        public static readonly string chk_larghezza_default;
        public static readonly string chk_altezza_default;
        public static readonly string nta_sequenza_default;
        public static readonly string nta_request_default;
        public static readonly string nta_larghezza_default;
        public static readonly string nta_altezza_default;

        private SolidColorBrush myBrush;
        private SolidColorBrush myBrush2;
        private SolidColorBrush myBrush3;
        private SolidColorBrush myBrush4;

        //LOGO SU WORKPLACE (assegnazione su width sotto labelInfo)
        public static string logoCheckLatoTavolettaChecked;
        public static string logoCheckLatoTavolettaUnCheckedRequest;
        public static string logoCheckLatoTavolettaUnChecked;

        private string pathDocumentoCorrente;

        #endregion

        #region PROPERTY PRIVATE
        private static bool ModalitaFileWatcher;
        private static string[] argumentsAtSTART;
        private static bool ArgumentsForBelraTix;
        #endregion PROPERTY PRIVATE

        private Window _mainWindow;
    }
}
