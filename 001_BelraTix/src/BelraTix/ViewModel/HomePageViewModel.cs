/*
 * Sends the open PDF to the signature tablet and holds the home page's toolbar state, command
 * slots and tooltips. VaiSuTavoletta first switches the UI into tablet mode. It then sets up the
 * shared SignService from the current settings: key index by Windows user, AdES format,
 * fingerprint policy and the all-or-none flag. Next it renders every page to a JPEG in the working
 * directory and records each page's physical size. Each SignatureField for which TrovatoFreeCamp
 * returns false becomes a Campo with geometry, type code, stepping order and required flag.
 * Fields, pages, repositioned fields and demo fields then go to signDocument, and the returned
 * form is kept.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Apitron.PDF.Rasterizer.Configuration;
using Apitron.PDF.Kit.Interactive.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Diagnostics;
using BelraTix.Infrastructure;
using BelraTix.Util;
using BelraTix.server;
using BelraTix.Crittografia;
using BelraTix.service.Controller;
using BelraTix.service.Form;
using BelraTix.signature;
using BelraTix.service;
using BelraTix.server.UI;

namespace BelraTix.ViewModel
{
    public partial class HomePageViewModel : SuperViewModel, GongSolutions.Wpf.DragDrop.IDropTarget
    {
        private bool imgApriIsEnabled;
        private bool imgTextIsEnabled;
        private bool imgSalvaIsEnabled;
        private bool imgStampaIsEnabled;
        private bool imgMailIsEnabled;
        private bool imgSteppingIsEnabled;
        private bool imgDeviceIsEnabled;
        private bool imgAggiungiFirmaIsEnabled;
        private bool imgUndoIsEnabled;
        private bool imgScannerIsEnabled;
        private bool imgAllegaIsEnabled;
        private bool imgFirstPageIsEnabled;
        private bool imgPreviousPageIsEnabled;
        private bool imgNextPageIsEnabled;
        private bool imgLastPageIsEnabled;
        private bool imgZoomIntoIsEnabled;
        private bool imgZoomOutIsEnabled;
        private Visibility demoModeVisibility;
        public BelraTix.Wind.Tavoletta istTavoletta;
        public BelraTix.Wind.Monitor istMonitor;
        /// <summary>
        /// Cleared at the start of every tablet session in VaiSuTavoletta, together with
        /// tastoConfermaFirmeCliccato.
        /// </summary>
        public bool tastoAnnullaFirmeCliccato;
        public bool tastoConfermaFirmeCliccato;
        public bool tastoUndoCliccato;
        private string nomeDocumento;
        public double[] Region;
        private string percorsoFileCorrente;
        private int paginaCorrente;
        private int numeroPagine;
        private Window mainWindow;
        private int indiceFirma;
        private int indiceAllegato;
        private ObservableCollection<string> allegati;
        private ObservableCollection<string> firme;
        private int gradiRotazione;
        private Apitron.PDF.Kit.FixedLayout.PageProperties.PageRotate rotazionePagina;
        private SignatureField campoFirma;
        private List<int> pagineConFirme;
        /// <summary>
        /// Maps a stepping order number to a field id. VaiSuTavoletta searches it by value to find
        /// a field's Prog.
        /// </summary>
        public Dictionary<int, string> dictStepping = new Dictionary<int, string>();
        private bool ImgApriPrimaVolta = true;
        private int stepCorrente;
        private bool steppingAttivo;
        private int posizioneX;
        private int posizioneY;
        private bool documentoModificato;
        public List<string> fileEntries;
        public int larghCampo;
        public int altCampo;
        public bool tipoCheckBox = false;
        public bool campoRequired = false;
        public string nomeCampo = string.Empty;
        public bool tipoNota = false;
        private int indiceFileCorrente;
        private string[] argomenti;
        private bool stampaInCorso;
        private System.Drawing.Printing.PrintDocument printDocument;
        private Queue<string> codaFile;
        private static string pathCartellaInput;
        private static string pathCartellaOutput;
        private bool salvataggioInCorso;
        private string pathDocumentoFirmato;
        public bool runWithArguments;
        private List<string> fileDaFirmare;
        private Licenza licenza;
        /// <summary>
        /// streamDocument is the stream VaiSuTavoletta reads into BelraTix.Pdf.PdfDocument and
        /// hands to PdfAS.setFileBytes.
        /// </summary>
        private Stream streamOriginale;
        private Stream streamDocumento;
        private string nomeFileCorrente;
        public string pathToSaveDocument;
        private int larghezzaPagina;
        private int altezzaPagina;
        /// <summary>
        /// Holds the form returned by the most recent signService.signDocument call.
        /// </summary>
        private FormSTU_530 formSTU530;
        private Visibility opzioniVisible;
        private RelayCommand apriCommand;
        private RelayCommand saveAsCommand;
        private RelayCommand versioneCommand;
        private RelayCommand configurationCommand;
        private RelayCommand logCommand;
        private RelayCommand chiudiPDFSenzaSalvareCommand;
        private RelayCommand verificaCondizioniLicenzaCommand;
        private RelayCommand salvaCommand;
        private RelayCommand stampaCommand;
        private RelayCommand inviaCommand;
        private RelayCommand steppingCommand;
        private Visibility visibleOverOpacityOnTabletOpen;
        private RelayCommand tavolettaCommand;
        private RelayCommand aggiungiFirmaCommand;
        private RelayCommand scannerCommand;
        private RelayCommand allegaCommand;
        private RelayCommand<string> apriAllegatoCommand;
        private RelayCommand<string> apriFirmaCommand;
        private RelayCommand undoCommand;
        private RelayCommand opzioniCommand;
        private RelayCommand textCommand;
        private RelayCommand firstPageCommand;
        private RelayCommand previousPageCommand;
        private RelayCommand nextPageCommand;
        private RelayCommand lastPageCommand;
        private RelayCommand zoomIntoCommand;
        private RelayCommand zoomOutCommand;
        private RelayCommand productByCommand;
        private RelayCommand infoCommand;
        private bool fileWatcher;
        private RelayCommand testFolderCommand;
        private Visibility testFolderVisibility;
        private RelayCommand stopLoopLetturaDirCommand;
        private Visibility stopLoopLetturaDirVisibility;
        private RelayCommand<object> doubleClickCommand;
        internal string pendingMessage;
        private string testoStato;
        private string toolTipOpenFolder;
        private string toolTipSalva;
        private string toolTipStampa;
        private string toolTipInvia;
        private string toolTipStepping;
        private string toolTipTavoletta;
        private string toolTipAggiungiFirma;
        private string toolTipAggiungiTesto;
        private string toolTipScansioneDocumento;
        private string toolTipAllegaDocumento;
        private string toolTipUndo;
        private string toolTipOpzioni;
        private string toolTipInfo;
        private string toolTipPaginaIniziale;
        private string toolTipPaginaPrecedente;
        private string toolTipPaginaSuccessiva;
        private string toolTipPaginaFinale;
        private string toolTipZoomInto;
        private string toolTipZoomOut;
        private string logo1;
        private string logo2;

        public ObservableCollection<string> listAllegati { get; set; }
        public ObservableCollection<string> listFirme { get; set; }
        public SignatureField signature { get; set; }

        public string NomeDocumento { get; set; }
        public Visibility OpzioniVisible { get; set; }
        /// <summary>
        /// The expression-bodied getter returns Hidden on every read, whatever the state.
        /// </summary>
        public Visibility MsgDatiBiometriciVisibility => Visibility.Hidden;

        public string ImpostaValoreLabelCountPagine {get; set;}

        #region Commands   voci toolBar

        public RelayCommand ApriCommand { get; }
        public RelayCommand SaveAsCommand { get; }
        public RelayCommand VersioneCommand { get; }
        public RelayCommand ConfigurationCommand { get; }
        public RelayCommand LogCommand { get; }
        public RelayCommand ChiudiPDFSenzaSalvareCommand { get; }
        public RelayCommand VerificaCondizioniLicenzaCommand { get; }
        #endregion

        #region Commands   voci toolBar
        public RelayCommand SalvaCommand { get; }
        public RelayCommand StampaCommand { get; }
        public RelayCommand InviaCommand { get; }
        public RelayCommand SteppingCommand { get; }

        public Visibility VisibleOverOpacityOnTabletOpen { get; set; }
        public RelayCommand TavolettaCommand { get; }

        /// <summary>
        /// Precondition: streamDocumento, Document (through Pages) and FixDocument must already be
        /// loaded, because the method reads all three. The UI is switched to tablet mode first, and
        /// only then is the document processed.
        /// </summary>
        public void VaiSuTavoletta_STU_5()
        {
            Trace.WriteLine("VaiSuTavoletta()");
            NascondiFile();

            SettaFunzioniTastiarioSTU530_Modalita_Firma();
            ConfiguraToolBarPerTabletEntrata();
            VisualizzaFunzioniDisabilitatePerTablet();

            // Resetting both flags here keeps a cancel or confirm from an earlier session from
            // being seen by this one.
            tastoAnnullaFirmeCliccato = false;
            tastoConfermaFirmeCliccato = false;
            VisualizzaTastoTestaVertIntero_STU530_ModFirma();

            // Ottieni Service singleton
            var signService = SignService.getInstance(null, this);

            #region SET DATI FIRMA
            // Parametri che cambiano in base al contesto utente
            if (Current.WindowsUserName.Equals("DSV"))
            {
                // Key index: the first named Windows user gets 0, the second gets 1, and every
                // other user gets 2. string.Equals is ordinal and case-sensitive, so a differently
                // cased user name falls to 2.
                signService.KeyIdx = 0;
            }
            else if (Current.WindowsUserName.Equals("MIUR-AGENTI"))
            {
                signService.KeyIdx = 1;
            }
            else
            {
                signService.KeyIdx = 2;
            }

            // FORMATO FIRMA
            if(Current.FormatoFirma.Equals("CAdES"))
            {
                // Matching is exact and case-sensitive. Any value other than "CAdES" or "PAdES",
                // for example "cades", gives AdesType.NONE.
                signService.AdesType = AdesType.CADES;
            }
            else if(Current.FormatoFirma.Equals("PAdES"))
	        {
		        signService.AdesType = AdesType.PADES;
	        }
	        else
	        {
                signService.AdesType = AdesType.NONE;
	        }

	        // "additional" maps to ADDITIONAL and "mandatory" to MANDATORY. Any other string, and
	        // null, reaches the default branch and gives NEVER.
	        switch(Current.Fingerprint) {
	            case "additional":
                    signService.Fingerprint = Fingerprint.ADDITIONAL;
		            break;
	            case "mandatory":
                    signService.Fingerprint = Fingerprint.MANDATORY;
		            break;
	            default:
                    signService.Fingerprint = Fingerprint.NEVER;
		            break;
	        }
	
	        signService.AllOrNone = Current.AllOrNone;
	
	        #endregion
	
	        #region Campi
	
	        // Within this method this PdfDocument is used only to read each page's physical size
	        // in the render loop.
	        BelraTix.Pdf.PdfDocument document = new BelraTix.Pdf.PdfDocument(streamDocumento, null);
	        // PdfAS gets the stream here, before pages and fields are read, and again after the
	        // field loop.
	        PdfAS.setFileBytes(streamDocumento, 0);
	
	        var pagine = new List<Pagine>();
	        RenderingSettings renderingSettings = new RenderingSettings();
	        // Zero-based page index. It names the JPEG and is the page number passed to
	        // GetPagePhysicalSize.
	        int y = 0;
	        // Pages comes from SuperViewModel's rasterizer Document. pagine ends with one entry
	        // per page, in page order, and each Pagina equals that page's zero-based index.
	        foreach (var pageFromDocument in Pages)
	        {
	            // Each page is rendered at its own Width and Height cast to int; for example,
	            // 595.3 becomes 595. The using block disposes the bitmap once the JPEG is written.
	            using (Bitmap bmp = pageFromDocument.Render((int)pageFromDocument.Width, (int)pageFromDocument.Height, renderingSettings))
	            {
	                // The files are named appoggio0.jpg, appoggio1.jpg and so on in the current
	                // directory. A file left from an earlier session with the same index is
	                // overwritten, and the same path is stored as the page Url.
	                bmp.Save(Directory.GetCurrentDirectory() + "\\" +
	                    "appoggio" + y + ".jpg", ImageFormat.Jpeg);
	
	                float width;
	                float height;
	                // The physical size is read separately from the render size and stored as
	                // W and H of the page; the field's YAppoggio is derived from
	                // H.
	                document.GetPagePhysicalSize(y, out width, out height);
	                // W and H are truncated from the physical size, so a height of 841.89 is
	                // stored as 841.
	                pagine.Add(new Pagine()
	                {
	                    Pagina = y,
	                    Url = Directory.GetCurrentDirectory() + "\\" +
	                        "appoggio" + y + ".jpg",
	                    W = (int)width,
	                    H = (int)height
	                });
	            }
	
	            y += 1;
	        }

            // Collects the fields passed to signDocument.
            var dim = new List<Campo>();

            // Only AcroForm fields of class SignatureField are read. The text, date, checkbox and
            // note kinds below are told apart by their names, not by field class.
            var signatureFields = FixDocument.AcroForm.Fields.OfType<SignatureField>().ToList();
            if (!signatureFields.Any())
            {
                // Set to false when the form has no signature fields. This method never sets it to
                // true.
                trovatoCampoFirmato = false;
            }

            foreach (SignatureField sigField in signatureFields)
            {
                // Fields for which TrovatoFreeCamp returns true are skipped entirely and never
                // reach dim.
                if (!HomePageViewModel.TrovatoFreeCamp(sigField))
                {
                    Campo tmp = new Campo();
                    // Position and size come from the first widget only, so a field with several
                    // widgets contributes only that one.
                    tmp.X = PositionX.Get(sigField.Widgets[0]);
                    tmp.Y = PositionY.Get(sigField.Widgets[0]);

                    tmp.W = Width.Get(sigField.Widgets[0]);

                    tmp.H = Height.Get(sigField.Widgets[0]);

                    // tmp.Pagina is still 0 at this point, because it is set only after this line,
                    // so the lookup always uses page 0's height. Example: a page height of 842 and
                    // a field height of 40 give a YAppoggio of 802. If no pages were rendered,
                    // FirstOrDefault returns null and this line throws.
                    tmp.YAppoggio = pagine.Where(z => z.Pagina == tmp.Pagina).FirstOrDefault().H - (int)(Height.Get(sigField.Widgets[0]));


                    // Every field built here is given page 0.
                    tmp.Pagina = 0;

                    // Every underscore in the field name becomes a dot, so a field named
                    // CHK_required gets the id CHK.required.
                    tmp.Id = Name.Get(sigField).Replace("_", ".");

                    // The type is chosen by the first substring that matches, in this order: SIG
                    // gives 5, DT gives 2, CHK gives 0, nta gives 3, TXT gives 1. Contains is
                    // case-sensitive. An id that matches none of them gets no TipoCampo or Prog
                    // here.
                    if (tmp.Id.Contains("SIG"))
                    {
                        tmp.TipoCampo = 5;
                        if (HomePageViewModel.elencoCampiChiave.Contains(tmp.Id))
                        {
                            // Prog is read from dictStepping only when the id exactly equals an
                            // entry of elencoCampiChiave. If no dictStepping value equals the id,
                            // FirstOrDefault returns a default pair whose Key is 0, so Prog
                            // becomes 0.
                            tmp.Prog = dictStepping.FirstOrDefault(x => x.Value == tmp.Id).Key;
                            //si aggiunge la gestione delle note, questo perchè cambiano le sequenze
                            if (tmp.Id.Contains("SIG_7"))
                            {
                                if (dictStepping.Where(x => x.Value == "SIG_9").FirstOrDefault().Value != null)
                                {
                                    tmp.Prog = tmp.Prog + 9;
                                }
                                
                            }
                        }
                        else if (tmp.Id == "req" && sigField.ToString().Trim().ToUpper().Contains("_REQ(1)"))
                        {
                            tmp.TipoCampo = 4;
                            tmp.Prog = 0;
                        }
                        else if (tmp.Id == "req" && sigField.ToString().Trim().ToUpper().Contains("_REQ(2)"))
                        {
                            tmp.TipoCampo = 4;
                            tmp.Prog = 0;
                        }
                        else
                        {
                            tmp.Prog = 0;
                        }

                    }
                    else if (tmp.Id.Contains("DT"))
                    {
                        tmp.TipoCampo = 2;
                        if (HomePageViewModel.elencoCampiChiave.Contains(tmp.Id))
                        {
                            tmp.Prog = dictStepping.FirstOrDefault(x => x.Value == tmp.Id).Key;
                        }
                        else
                        {
                            tmp.Prog = 0;
                        }
                    }
                    else if (tmp.Id.Contains("CHK")) //type = 0
                    {
                        tmp.TipoCampo = 0;
                        if (HomePageViewModel.elencoCampiChiave.Contains(tmp.Id))
                        {
                            tmp.Prog = dictStepping.FirstOrDefault(x => x.Value == tmp.Id).Key;
                        }
                        else
                        {
                            tmp.Prog = 0;
                        }

                        // A checkbox starts as "true" only when its id contains ".request".
                        // CHK.required starts as "false", because ".required" does not contain
                        // ".request".
                        if (tmp.Id.Contains(".request"))
                        {
                            tmp.Valore = new ValoreCampo { Valore = "true" };
                        }
                        else
                        {
                            tmp.Valore = new ValoreCampo { Valore = "false" };
                        }
                    }
                    else if (tmp.Id.Contains("nta")) //type = 3
                    {
                        tmp.TipoCampo = 3;
                        if (HomePageViewModel.elencoCampiChiave.Contains(tmp.Id))
                        {
                            tmp.Prog = dictStepping.FirstOrDefault(x => x.Value == tmp.Id).Key;

                            if (tmp.Id.Contains("SIG_7"))
                            {
                                if (dictStepping.Where(x => x.Value == "SIG_9").FirstOrDefault().Value != null)
                                {
                                    tmp.Prog = tmp.Prog - 2;
                                }
                                
                            }

                        }
                        else
                        {
                            tmp.Prog = 0;
                        }
                    }
                    else if (tmp.Id.Contains("TXT")) //type = 1
                    {
                        tmp.TipoCampo = 1;
                        if (HomePageViewModel.elencoCampiChiave.Contains(tmp.Id))
                        {
                            tmp.Prog = dictStepping.FirstOrDefault(x => x.Value == tmp.Id).Key;
                        }
                        else
                        {
                            tmp.Prog = 0;
                        }
                    }

                    // The required flag is set for every field, including ids that matched none of
                    // the type branches above.
                    if (tmp.Id.Contains(".required"))
                    {
                        tmp.Obbligatorio = true;
                    }
                    else
                    {
                        tmp.Obbligatorio = false;
                    }
                    dim.Add(tmp);
                }
            }

            // The stream is handed to PdfAS a second time, now after the page images and field
            // list are built and before the session starts.
            PdfAS.setFileBytes(streamDocumento, 0);

            CertificateRetriever.ResetSerialNumber();

            #endregion

            // The fields to move come from GestioneCampiDaSpostare and the demo fields from
            // GestioneDemoCampi. Both are passed to signDocument separately from dim.
            List<Campo> campiRiposizionam = GestioneCampiDaSpostare();

            bool removeMargin = false;
            // Margin removal is turned on only for the same two Windows users that were given key
            // index 0 and 1 above.
            if (Current.WindowsUserName.Equals("DSV") || Current.WindowsUserName.Equals("MIUR-AGENTI"))
                removeMargin = true;

            // The static floater, which holds the tablet's controls, is created only once, before
            // the first signDocument call, whose session starts on them. Later sessions reuse it.
            if (FormSTU_530.Floater == null)
            {
                FormSTU_530.initSig();
            }

            // signDocument also gets the TSP notification and CAdES verification settings. Its
            // result replaces any form kept from an earlier session.
            formSTU530 = signService.signDocument(dim, pagine, campiRiposizionam,GestioneDemoCampi(), removeMargin, Current.NotificaTSP, Current.VerificaFirmaCAdES);
        }
        #endregion

        #region Commands   voci toolBar 2
        public RelayCommand AggiungiFirmaCommand { get; }
        public RelayCommand ScannerCommand { get; }
        public RelayCommand AllegaCommand { get; }
        public RelayCommand<string> ApriAllegatoCommand { get; }
        public RelayCommand<string> ApriFirmaCommand { get; }
        public RelayCommand UndoCommand { get; }
        public RelayCommand OpzioniCommand { get; }
        public RelayCommand TextCommand { get; }
        public RelayCommand FirstPageCommand { get; }
        public RelayCommand PreviousPageCommand { get; }
        public RelayCommand NextPageCommand { get; }
        public RelayCommand LastPageCommand { get; }
        public RelayCommand ZoomIntoCommand { get; }
        public RelayCommand ZoomOutCommand { get; }
        public RelayCommand ProductByCommand { get; }
        public RelayCommand InfoCommand { get; }
        #endregion

        /// <summary>
        /// These auto-properties have their own compiler-generated storage, separate from the
        /// lower-case img…IsEnabled fields declared above.
        /// </summary>
        public bool ImgApriIsEnabled { get; set; }
        public bool ImgTextIsEnabled { get; set; }
        public bool ImgSalvaIsEnabled { get; set; }
        public bool ImgStampaIsEnabled { get; set; }
        public bool ImgMailIsEnabled { get; set; }
        public bool ImgSteppingIsEnabled { get; set; }
        public bool ImgDeviceIsEnabled { get; set; }
        public bool ImgAggiungiFirmaIsEnabled { get; set; }
        public bool ImgUndoIsEnabled { get; set; }
        public bool ImgScannerIsEnabled { get; set; }
        public bool ImgAllegaIsEnabled { get; set; }
        public bool ImgFirstPageIsEnabled { get; set; }
        public bool ImgPreviousPageIsEnabled { get; set; }
        public bool ImgNextPageIsEnabled { get; set; }
        public bool ImgLastPageIsEnabled { get; set; }
        public bool ImgZoomIntoIsEnabled { get; set; }
        public bool ImgZoomOutIsEnabled { get; set; }

        #region Commands   Demo
        public Visibility DemoModeVisibility { get; set; }

        #endregion

        #region Commands   comandi vari 

        public RelayCommand TestFolderCommand { get; }
        public Visibility TestFolderVisibility { get; set; }

        public RelayCommand StopLoopLetturaDirCommand { get; }
        public Visibility StopLoopLetturaDirVisibility { get; set; }


        #endregion

        public RelayCommand<object> DoubleClickCommand { get; }
        public String ToolTipOpenFolder { get; set; }
        public String ToolTipSalva { get; set; }
        public String ToolTipStampa { get; set; }
        public String ToolTipInvia { get; set; }
        public String ToolTipStepping { get; set; }
        public String ToolTipTavoletta { get; set; }
        public String ToolTipAggiungiFirma { get; set; }
        public String ToolTipAggiungiTesto { get; set; }
        public String ToolTipScansioneDocumento { get; set; }
        public String ToolTipAllegaDocumento { get; set; }
        public String ToolTipUndo { get; set; }
        public String ToolTipOpzioni { get; set; }
        public String ToolTipInfo { get; set; }
        public String ToolTipPaginaIniziale { get; set; }
        public String ToolTipPaginaPrecedente { get; set; }
        public String ToolTipPaginaSuccessiva { get; set; }
        public String ToolTipPaginaFinale { get; set; }
        public String ToolTipZoomInto { get; set; }
        public String ToolTipZoomOut { get; set; }

        public String Logo_1 { get; set; }
        public String Logo_2 { get; set; }
    }
}
