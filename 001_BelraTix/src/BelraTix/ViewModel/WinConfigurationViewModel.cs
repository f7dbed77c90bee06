/*
 * Backs a WPF settings window: its properties hold the text, check, radio, index and brush state
 * that the window's controls bind to. On save, those values are turned into stored settings. The
 * constructor keeps the window it receives, and error messages and XML element names are looked up
 * against that window's resources. On save, CheckImputazioneLayout checks colour, size and
 * image-path fields in a fixed order, marks each field it reaches with a normal or error brush,
 * and returns at the first failure. Only after every check has run does it copy layout values into
 * ConfigurationStore. When it returns true, ScriviFileConfigurazioni writes the settings to an XML
 * file in four sections under one root.
 */
namespace BelraTix.ViewModel
{
    using Florentis;
    using GalaSoft.MvvmLight.Command;
    using Newtonsoft.Json;
    using BelraTix;
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Holds one private field per control state, each exposed by a property in the region below.
    /// The check method and the writer read these values, so a control's state reaches
    /// ConfigurationStore or the file only through the field or property it is bound to.
    /// </summary>
    public class WinConfigurationViewModel : SuperViewModel
    {
        #region Variabili
        /// <summary>
        /// The window passed to the constructor. WindowResources.Find is called with it for each
        /// error message in CheckImputazioneLayout and for each field element name in
        /// ScriviFileConfigurazioni. Passing a different window therefore changes both the texts
        /// shown and the tags written.
        /// </summary>
        private Window wLoaded;
        /// <summary>
        /// Each failing branch of CheckImputazioneLayout sets this to the same resource-array value
        /// just before returning. The passing path does not touch it, so after a pass it keeps
        /// whatever it held before.
        /// </summary>
        private int iCheckOk;
        private SolidColorBrush scTxt_DirSalvataggioBackground;
        private SolidColorBrush scTxt_DirAperturaBackground;
        private string strTextDirSalvataggio;
        private string strTextDirApertura;
        private bool bRbtn_NuovoNome;
        private string strTextNuovoNome;
        private bool bTxt_NuovoNomeIsEnabled;
        private SolidColorBrush scTxt_NuovoNomeBackground;
        private bool bRbtn_VecchioNomeNuovoNome;
        private bool bTxt_VecchioNomeNuovoNomeIsEnabled;
        private string strTextVecchioNomeNuovoNome;
        private bool bChk_AssegnaProgressivoIsChecked;
        private SolidColorBrush scChk_AssegnaProgressivoBackground;
        private bool bChk_SpostaFileIsChecked;
        private SolidColorBrush scTxt_VecchioNomeNuovoNomeBackground;
        private string strTextCampiChiave;
        private SolidColorBrush scTxt_CampiChiaveBackground;
        /// <summary>
        /// Backgrounds of the three checked colour fields and the four size fields.
        /// CheckImputazioneLayout gives each one a NormalColor brush when its field passes and an
        /// ErrorColor brush when it fails. A field the check never reaches, because an earlier
        /// field failed, keeps the brush it had.
        /// </summary>
        private SolidColorBrush scTextColoreTastiAttiviBackground;
        private SolidColorBrush scTextColoreSfondoFrameBackground;
        private SolidColorBrush scTextColoreSfondoDocumentoBackground;
        private SolidColorBrush scTextLarghCampoFirmaBackground;
        private SolidColorBrush scTextAltCampoFirmaBackground;
        private SolidColorBrush scTextLarghCampoTestoBackground;
        private SolidColorBrush scTextAltCampoTestoBackground;
        private string strTextColoreTastiAttivi;
        private string strTextColoreBordoFrame;
        private string strTextColorePannelloConfig;
        private string strTextColoreBannerDatiBiometrici;
        private string strTextColoreTestoBanner;
        private string strTextDirLogo_1;
        /// <summary>
        /// Backgrounds of the two logo paths. The logo checks set them, by the same normal-or-error
        /// rule as the colour and size fields.
        /// </summary>
        private SolidColorBrush scTxt_DirLogo_1Background;
        private string strTextDirLogo_2;
        private SolidColorBrush scTxt_DirLogo_2Background;

        private string strTextColoreSfondoFrame;
        private string strTextColoreSfondoDocumento;
        private string strTextLarghCampoFirma;
        private string strTextAltCampoFirma;
        private string strTextLarghCampoTesto;
        private string strTextAltCampoTesto;
        /// <summary>
        /// Three radio flags for the signature colour and three for the stroke thickness. They are
        /// turned into resource strings in ConfigurationStore at the end of CheckImputazioneLayout,
        /// and the stroke flags are also written one by one to the file.
        /// </summary>
        private bool rbtn_SignBlue;
        private bool rbtn_SignBlack;
        private bool rbtn_SignRed;
        private bool rbtn_TrattoNormale;
        private bool rbtn_TrattoMedio;
        private bool rbtn_TrattoGrassetto;
        private int cbo_FormatoDataSelectedIndex;
        private string strTextPathIconaUnChecked;
        /// <summary>
        /// Backgrounds of the three icon-path fields, set by the icon checks when their paths are
        /// non-empty.
        /// </summary>
        private SolidColorBrush scTxt_PathIconaUnCheckedBackground;
        private string strTextPathIconaUnCheckedRequest;
        private SolidColorBrush scTxt_PathIconaUnCheckedRequestBackground;
        private string strTextPathIconaChecked;
        private SolidColorBrush scTxt_PathIconaCheckedBackground;
        private int cbo_LinguaSelectedIndex;
        private bool chk_StampaDocumentoIsChecked;
        private string textNumeroCopie;
        private SolidColorBrush textNumeroCopieBackground;
        private bool chk_DisabilitaStampaIsChecked;
        private bool chk_DisabilitaMailIsChecked;
        private bool chk_DisabilitaAggiuntaFirmaIsChecked;
        private bool chk_DisabilitaAggiuntaTestoIsChecked;
        private bool chk_DisabilitaScannerIsChecked;
        private bool chk_DisabilitaAllegaIsChecked;
        private bool chk_ScriviFileStatusIsChecked;
        private bool chk_SaltaPassaggiIsChecked;
        private bool chk_DirettoSuTavolettaIsChecked;
        /// <summary>
        /// Flags named IsEnabled hold control enablement for the view. ScriviFileConfigurazioni
        /// writes the IsChecked flags of these controls but none of the IsEnabled ones.
        /// </summary>
        private bool chk_DirettoSuTavolettaIsEnabled;
        private bool chk_ElabFileDirectoryIsChecked;
        private bool chk_SalvaAutomaticoIsChecked;
        private bool chk_SteppingAutomaticoIsChecked;
        private bool chk_SteppingAutomaticoIsEnabled;
        private bool chk_SaltaPassaggiIsEnabled;
        private SolidColorBrush scTxt_PasswordManagingBackground;
        private string txtPasswordManaging;

        /// <summary>
        /// Visibility values for the password and vendor panels, held here for binding. Neither
        /// method in this class reads them.
        /// </summary>
        private Visibility panelPswManagingPanelVisibility;
        private bool chk_ProgettaFirmeIsChecked;
        private bool chk_ValorizzazioneDaXML;
        private bool chk_ChiusuraDopoSalvataggioIsChecked;
        private bool chk_STU_430IsChecked;
        private bool chk_STU_5IsChecked;
        private bool chk_STU_SchermoIsChecked;
        private bool chk_STU_SchermoIsEnabled;
        private bool chk_AbilitaMonitorIsChecked;
        private bool chk_AbilitaMonitorIsEnabled;
        private bool chk_Salva_LogIsChecked;
        private bool chk_DisabilitaAggiuntaTestoIsEnabled;
        private bool chk_DisabilitaAllegaIsEnabled;
        private bool chk_DisabilitaScannerIsEnabled;
        private string strEsecuzioneScript;
        private SolidColorBrush scTxt_EsecuzioneScriptBackground;
        private string strParametriAggiuntiviScript;
        private SolidColorBrush scTxt_ParametriAggiuntiviScriptBackground;
        private bool chk_EseguiScriptInChiusuraIsChecked;
        private bool chk_EseguiScriptSuSalvaIsChecked;
        private string strTextPreavvisoScadenzaCertificati;
        private SolidColorBrush scTxt_PreavvisoScadenzaCertificatiBackground;
        private bool chk_VisualizzaGestLicenzaIsChecked;
        private bool chk_FirmaSenzaDatiBiometriciIsChecked;
        private bool chk_FirmaSenzaDatiBiometriciIsEnabled;
        private bool chk_FirmaUnaVoltaIsEnabled;
        private bool chk_FirmaUnavoltaIsChecked;
        private bool chk_InfoFirmaSuStampaIsChecked;
        private bool chk_InfoFirmaSuStampaIsEnabled;
        private string strTextDirFirmaconImgDaFile;
        private SolidColorBrush scTxt_DirFirmaConImgDaFileBackground;
        private bool txt_DirFirmaConImgDaFileIsEnabled;
        private bool img_ApriDirFirmaConImgDaFileIsEnabled;
        private string strTextPswGestioneFunzioni;
        private SolidColorBrush scTxt_PswGestioneFunzioniBackground;
        private bool chk_SalvaConfigIsChecked;
        private SolidColorBrush scTxt_DirFileConfigBackground;
        private bool img_ApriDirFileConfigIsEnabled;
        private bool txt_DirFileConfigIsEnabled;
        private string textDirFileConfig;
        private bool chk_ModalitaNascostaIsChecked;
        private bool chk_ImpostaDataOdiernaIsChecked;
        private bool chk_VisualizzaTestFolderIsChecked;
        private bool chk_UtilizzaSoloGrafoIsChecked;

        //Dichiarazioni RelayCommand
        readonly RelayCommand apriCommandDirSalvataggio_Key;
        readonly RelayCommand apriCommandDirApertura_Key;
        readonly RelayCommand impostazioniInizialiFileNamingCommand_Key;
        readonly RelayCommand coloreTastiAttiviCommand_Key;
        readonly RelayCommand coloreSfondoFrameCommand_Key;
        readonly RelayCommand coloreSfondoDocumentoCommand_Key;
        readonly RelayCommand coloreBordoFrameCommand_Key;
        readonly RelayCommand colorePannelloConfigCommand_Key;
        readonly RelayCommand coloreBannerDatiBiometriciCommand_Key;
        readonly RelayCommand coloreTestoBannerCommand_Key;
        readonly RelayCommand apriCommandDirLogo_1_Key;
        readonly RelayCommand apriCommandDirLogo_2_Key;
        readonly RelayCommand apriPathIconaUnCheckedRequestCommand_Key;
        readonly RelayCommand apriPathIconaCheckedCommand_Key;
        readonly RelayCommand impostazioniInizialiLayoutCommand_Key;
        readonly RelayCommand impostazioniInizialiManagingCommand_Key;
        readonly RelayCommand<PasswordBox> controllaPSWManagingCommand_Key;
        readonly RelayCommand impostazioniInizialiCertifiedCommand_Key;
        readonly RelayCommand<PasswordBox> controllaPSWCertifiedCommand_Key;
        readonly RelayCommand apriDirFirmaConImgDaFileCommand_Key;
        readonly RelayCommand apriDirFileConfigCommand_Key;
        readonly RelayCommand apriDirEsecuzioneScriptCommand_Key;
        readonly RelayCommand impostazioniInizialiVendorCommand_Key;
        readonly RelayCommand ripristinoTotaleImpostazioniCommand_Key;
        readonly RelayCommand salvaImpostazioniCommand_Key;
        private string strTextPswCertified;
        private Visibility panelPswVisibility;
        private SolidColorBrush scTxt_PasswordBackground;
        readonly RelayCommand<PasswordBox> controllaPSWVendorCommand_Key;
        private string txtVendor;
        private SolidColorBrush scTxt_VendorBackground;
        private Visibility panelVendorVisibility;
        private int selectedTabItem;
        private SolidColorBrush scBackGroundTastiAttivi;
        private SolidColorBrush scBackGroundSfondoFrame;
        private SolidColorBrush scBackGroundSfondoDocumento;
        private SolidColorBrush scBackGroundBordoFrame;
        private SolidColorBrush scBackGroundPannelloConfig;
        private SolidColorBrush scBackGroundBannerDatiBiometrici;
        private SolidColorBrush scBackGroundColoreTestoBanner;


        #endregion

        /// <summary>
        /// La finestra passata è quella da cui i controlli leggono messaggi e nomi degli elementi.
        /// Salva scrive il file solo se i controlli del layout passano.
        /// </summary>
        public WinConfigurationViewModel(Window finestra)
        {
            // Kept for the lifetime of the view model. The save lambda below runs later, on each
            // execution, and both methods it calls use this window for their lookups.
            wLoaded = finestra;
            // Each execution validates first and writes second. CheckImputazioneLayout copies
            // values into ConfigurationStore before it returns, so a passing check changes the
            // stored settings even if the file write then throws. That exception is caught and
            // logged inside ScriviFileConfigurazioni, so this command never sees it.
            salvaImpostazioniCommand_Key = new RelayCommand(() =>
            {
                // The file is written only when this call returns true. Whichever field stopped
                // the check has already shown its message and received the error brush by the time
                // it returns.
                if (CheckImputazioneLayout())
                {
                    ScriviFileConfigurazioni();
                }
            });
        }

        #region Proprietà
        /// <summary>
        /// Every property in this region passes straight through to its backing field, with no
        /// validation and no event. Code that reads the field and code that reads the property
        /// therefore get the same value, and the writer below mixes the two freely.
        /// </summary>
        public SolidColorBrush Txt_DirSalvataggioBackground
        {
            get { return scTxt_DirSalvataggioBackground; }
            set { scTxt_DirSalvataggioBackground = value;  }
        }
        public SolidColorBrush Txt_DirAperturaBackground
		{ 
            get { return scTxt_DirAperturaBackground; }
            set { scTxt_DirAperturaBackground = value; }
        }
        /// <summary>
        /// Written as the first element of the first XML section, through its backing field. No
        /// check applies to it, so any text, including empty, is saved as entered.
        /// </summary>
        public string TextDirSalvataggio
        {
            get { return strTextDirSalvataggio; }
            set { strTextDirSalvataggio = value; }
        }
        /// <summary>
        /// Written as the fifth element of the first XML section, after the key fields and before
        /// the move-file flag. It is not validated.
        /// </summary>
        public string TextDirApertura
		{ 
            get { return strTextDirApertura; }
            set { strTextDirApertura = value; }
        }
        /// <summary>
        /// The writer does not consult these renaming radios: TextNuovoNome and
        /// TextVecchioNomeNuovoNome are both written to the first section whatever the radios hold.
        /// </summary>
        public bool Rbtn_NuovoNome
		{ 
            get { return bRbtn_NuovoNome; }
            set { bRbtn_NuovoNome = value; }
        }
        /// <summary>
        /// Written as the second element of the first XML section, through the backing field,
        /// whatever state the renaming radios are in.
        /// </summary>
        public string TextNuovoNome
		{ 
            get { return strTextNuovoNome;  }
            set { strTextNuovoNome = value;  }
        }
        public bool Txt_NuovoNomeIsEnabled
		{ 
            get { return bTxt_NuovoNomeIsEnabled; }
            set { bTxt_NuovoNomeIsEnabled = value; }
        }
        public SolidColorBrush Txt_NuovoNomeBackground
		{ 
            get { return scTxt_NuovoNomeBackground; }
            set { scTxt_NuovoNomeBackground = value; }
        }
        public bool Rbtn_VecchioNomeNuovoNome
		{ 
            get { return bRbtn_VecchioNomeNuovoNome; }
            set { bRbtn_VecchioNomeNuovoNome = value; }
        }
        public bool Txt_VecchioNomeNuovoNomeIsEnabled
		{ 
            get { return bTxt_VecchioNomeNuovoNomeIsEnabled;  }
            set { bTxt_VecchioNomeNuovoNomeIsEnabled = value;  }
        }
        /// <summary>
        /// Written as the third element of the first XML section, right after TextNuovoNome.
        /// </summary>
        public string TextVecchioNomeNuovoNome
		{ 
            get { return strTextVecchioNomeNuovoNome;  }
            set { strTextVecchioNomeNuovoNome = value; }
        }
        /// <summary>
        /// Written as the last element of the first XML section, after the move-file flag. The end
        /// call that follows it closes that section.
        /// </summary>
        public bool Chk_AssegnaProgressivoIsChecked
		{ 
            get { return bChk_AssegnaProgressivoIsChecked;  }
            set { bChk_AssegnaProgressivoIsChecked = value;  }
        }
        public SolidColorBrush Chk_AssegnaProgressivoBackground
		{ 
            get { return scChk_AssegnaProgressivoBackground; }
            set { scChk_AssegnaProgressivoBackground = value; }
        }
        /// <summary>
        /// Written as the sixth element of the first XML section, through its backing field.
        /// </summary>
        public bool Chk_SpostaFileIsChecked
        {
            get { return bChk_SpostaFileIsChecked;  }
            set { bChk_SpostaFileIsChecked = value;  }
        }
        public SolidColorBrush Txt_VecchioNomeNuovoNomeBackground
        {
            get { return scTxt_VecchioNomeNuovoNomeBackground; }
            set { scTxt_VecchioNomeNuovoNomeBackground = value; }
        }
        /// <summary>
        /// Written as the fourth element of the first XML section. Its background brush is not set
        /// by either method here.
        /// </summary>
        public string TextCampiChiave
        {
            get { return strTextCampiChiave; }
            set { strTextCampiChiave = value; }
        }
        public SolidColorBrush Txt_CampiChiaveBackground
        {
            get { return scTxt_CampiChiaveBackground; }
            set { scTxt_CampiChiaveBackground = value; }
        }
        /// <summary>
        /// Set by the first colour check: the normal brush when the text yields three parseable
        /// components, the error brush when building the colour throws. An empty colour text skips
        /// the check, so this brush is left as it was.
        /// </summary>
        public SolidColorBrush TextColoreTastiAttiviBackground
		{ 
            get { return scTextColoreTastiAttiviBackground; }
            set { scTextColoreTastiAttiviBackground = value; }
        }
        public SolidColorBrush TextColoreSfondoFrameBackground
		{ 
            get { return scTextColoreSfondoFrameBackground; }
            set { scTextColoreSfondoFrameBackground = value; }
        }
        public SolidColorBrush TextColoreSfondoDocumentoBackground
		{ 
            get { return scTextColoreSfondoDocumentoBackground; }
            set { scTextColoreSfondoDocumentoBackground = value; }
        }
        /// <summary>
        /// Unlike the colour brushes, the size brushes also get the error brush when the text is
        /// empty, because the size checks treat empty input as a failure with its own message.
        /// </summary>
        public SolidColorBrush TextLarghCampoFirmaBackground
		{ 
            get { return scTextLarghCampoFirmaBackground; }
            set { scTextLarghCampoFirmaBackground = value; }
        }
        public SolidColorBrush TextAltCampoFirmaBackground
        {
            get { return scTextAltCampoFirmaBackground; }
            set { scTextAltCampoFirmaBackground = value; }
        }
        public SolidColorBrush TextLarghCampoTestoBackground
		{ 
            get { return scTextLarghCampoTestoBackground; }
            set { scTextLarghCampoTestoBackground = value; }
        }
        public SolidColorBrush TextAltCampoTestoBackground
        {
            get { return scTextAltCampoTestoBackground; }
            set { scTextAltCampoTestoBackground = value; }
        }
        /// <summary>
        /// Split on a delimiter character taken from a resource-array entry, then read as three
        /// byte components. The text itself, not the parsed colour, goes unchanged to
        /// ConfigurationStore and to the second XML section.
        /// </summary>
        public string TextColoreTastiAttivi
		{ 
            get { return strTextColoreTastiAttivi; }
            set { strTextColoreTastiAttivi = value; }
        }
        /// <summary>
        /// Not examined by CheckImputazioneLayout. After the checks pass it is copied to
        /// ConfigurationStore as entered, and it is written to the second XML section through this
        /// property.
        /// </summary>
        public string TextColoreBordoFrame
        {
            get { return strTextColoreBordoFrame;  }
            set { strTextColoreBordoFrame = value;  }
        }
        /// <summary>
        /// Handled like TextColoreBordoFrame: no check, copied to ConfigurationStore after the
        /// checks pass, and written to the second section as its text.
        /// </summary>
        public string TextColorePannelloConfig
        {
            get { return strTextColorePannelloConfig; }
            set { strTextColorePannelloConfig = value; }
        }
        /// <summary>
        /// No check. It is copied to ConfigurationStore and written to the second section right
        /// after the config-panel colour.
        /// </summary>
        public string TextColoreBannerDatiBiometrici
        {
            get { return strTextColoreBannerDatiBiometrici;  }
            set { strTextColoreBannerDatiBiometrici = value;  }
        }
        /// <summary>
        /// No check. It is the last of the four unchecked colours, both in the ConfigurationStore
        /// copies and in the file.
        /// </summary>
        public string TextColoreTestoBanner
		{ 
            get { return strTextColoreTestoBanner;  }
            set { strTextColoreTestoBanner = value;  }
        }
        /// <summary>
        /// Optional. An empty path is not examined. A non-empty path runs through
        /// TextComparer.Compare against SuperViewModel.defaultLogo_1, and ImageValidator.IsValid
        /// decides only when that call returns true; otherwise the path gets the normal brush
        /// unexamined. The text is stored and written as entered.
        /// </summary>
        public string TextDirLogo_1
        {
            get { return strTextDirLogo_1;  }
            set { strTextDirLogo_1 = value;  }
        }
        public SolidColorBrush Txt_DirLogo_1Background
        {
            get { return scTxt_DirLogo_1Background; }
            set { scTxt_DirLogo_1Background = value; }
        }
        /// <summary>
        /// Checked by the same comparer-then-validator steps as TextDirLogo_1, with its own
        /// background brush, and written to the second section right after it.
        /// </summary>
        public string TextDirLogo_2
        {
            get { return strTextDirLogo_2; }
            set { strTextDirLogo_2 = value; }
        }
        public SolidColorBrush Txt_DirLogo_2Background
        {
            get { return scTxt_DirLogo_2Background; }
            set { scTxt_DirLogo_2Background = value; }
        }

        /// <summary>
        /// The second colour checked, with the same split and parse as the first. It fails the same
        /// way when a component is missing or cannot be parsed.
        /// </summary>
        public string TextColoreSfondoFrame
        {
            get { return strTextColoreSfondoFrame; }
            set { strTextColoreSfondoFrame = value; }
        }
        /// <summary>
        /// The third and last checked colour. Once it passes, CheckImputazioneLayout moves on to
        /// the required size fields.
        /// </summary>
        public string TextColoreSfondoDocumento
		{ 
            get { return strTextColoreSfondoDocumento;  }
            set { strTextColoreSfondoDocumento = value;  }
        }
        /// <summary>
        /// Required. The text must be non-empty, must pass IntegerParser.TryParse, and its value
        /// read through IntegerValue.Of must exceed the resource entry used as the length
        /// threshold. Empty text shows message 37119; any other failure shows 37088.
        /// </summary>
        public string TextLarghCampoFirma
		{ 
            get { return strTextLarghCampoFirma;  }
            set { strTextLarghCampoFirma = value;  }
        }
        /// <summary>
        /// Checked by the same three steps as the signature width, right after it. A failure here
        /// leaves the text-field sizes unchecked.
        /// </summary>
        public string TextAltCampoFirma
		{ 
            get { return strTextAltCampoFirma;  }
            set { strTextAltCampoFirma = value;  }
        }
        /// <summary>
        /// The third size check, run only after both signature sizes pass.
        /// </summary>
        public string TextLarghCampoTesto
		{ 
            get { return strTextLarghCampoTesto;  }
            set { strTextLarghCampoTesto = value;  }
        }
        /// <summary>
        /// The last size check. After it come the optional logo and icon paths.
        /// </summary>
        public string TextAltCampoTesto
		{ 
            get { return strTextAltCampoTesto;  }
            set { strTextAltCampoTesto = value;  }
        }
        /// <summary>
        /// CheckImputazioneLayout tests blue, then black, then red, and stores the resource string
        /// of the first one set as ColoreFirma. If none of the three is set, ColoreFirma in
        /// ConfigurationStore keeps its previous value.
        /// </summary>
        public bool Rbtn_SignBlueIsChecked
		{ 
            get { return rbtn_SignBlue; }
            set { rbtn_SignBlue = value; }
        }
        public bool Rbtn_SignBlackIsChecked
		{ 
            get { return rbtn_SignBlack; }
            set { rbtn_SignBlack = value; }
        }
        public bool Rbtn_SignRedIsChecked
		{ 
            get { return rbtn_SignRed; }
            set { rbtn_SignRed = value; }
        }
        /// <summary>
        /// Normal is tested first, then medium. Any other state, including none set, stores the
        /// third thickness string. All three flags are also written separately, as booleans, to the
        /// second XML section.
        /// </summary>
        public bool Rbtn_TrattoNormaleIsChecked
        {
            get { return rbtn_TrattoNormale; }
            set { rbtn_TrattoNormale = value; }
        }
        public bool Rbtn_TrattoMedioIsChecked
		{ 
            get { return rbtn_TrattoMedio; }
            set { rbtn_TrattoMedio = value; }
        }
        public bool Rbtn_TrattoGrassettoIsChecked
		{ 
            get { return rbtn_TrattoGrassetto; }
            set { rbtn_TrattoGrassetto = value; }
        }

        /// <summary>
        /// Stored in ConfigurationStore as the raw index. In the file, the same index is replaced
        /// by a resource string chosen in ScriviFileConfigurazioni, so the file and the store hold
        /// the setting in different forms.
        /// </summary>
        public int Cbo_FormatoDataSelectedIndex
        {
            get { return cbo_FormatoDataSelectedIndex; }
            set { cbo_FormatoDataSelectedIndex = value; }
        }
        /// <summary>
        /// Optional. A non-empty path must pass ImageValidator.IsValid, with no comparer step in
        /// between. The store receives this value through the backing field.
        /// </summary>
        public string TextPathIconaUnChecked
        {
            get { return strTextPathIconaUnChecked; }
            set { strTextPathIconaUnChecked = value;}
        }
        public SolidColorBrush Txt_PathIconaUnCheckedBackground
        {
            get { return scTxt_PathIconaUnCheckedBackground; }
            set { scTxt_PathIconaUnCheckedBackground = value;  }
        }
        /// <summary>
        /// Checked after TextPathIconaUnChecked by the same rule, and written to the file right
        /// after it.
        /// </summary>
        public string TextPathIconaUnCheckedRequest
        {
            get { return strTextPathIconaUnCheckedRequest;  }
            set { strTextPathIconaUnCheckedRequest = value;  }
        }
        public SolidColorBrush Txt_PathIconaUnCheckedRequestBackground
        {
            get { return scTxt_PathIconaUnCheckedRequestBackground; }
            set { scTxt_PathIconaUnCheckedRequestBackground = value; }
        }
        /// <summary>
        /// The last field CheckImputazioneLayout checks. Once it passes, the method starts copying
        /// values into ConfigurationStore.
        /// </summary>
        public string TextPathIconaChecked
        {
            get { return strTextPathIconaChecked; }
            set { strTextPathIconaChecked = value; }
        }
        public SolidColorBrush Txt_PathIconaCheckedBackground
        {
            get { return scTxt_PathIconaCheckedBackground; }
            set { scTxt_PathIconaCheckedBackground = value; }
        }
        /// <summary>
        /// Checks the layout fields in this order: three colours, four sizes, two logos, three
        /// icons. Each failure shows a message, paints that field's error brush, sets iCheckOk and
        /// returns at once, so later fields are not checked. Because the ConfigurationStore writes
        /// come after the last check, a failing call leaves the store untouched.
        /// </summary>
        private bool CheckImputazioneLayout()

        {
            LogWriter.Write(this, StringResources.GetString(37046));
            // The text is split before its length is tested, so the split runs even when the field
            // is empty. Its pieces are used only inside the try below.
            String szDati = TextValue.From(TextColoreTastiAttivi);

            // The delimiter array is sized and filled from resource-array entries. The same array
            // is reused for all three colour splits.
            Char[] szDelimiter = new Char[ResourceArrays.GetIntValue(7)];
            szDelimiter[ResourceArrays.GetIntValue(0)] = (char)ResourceArrays.GetIntValue(81);
            String[] strArray = TextSplitter.Split(szDati, szDelimiter);
            // An empty colour text skips the check, leaving the background brush as it was: the
            // colour fields are optional, unlike the sizes further down.
            if (TextLength.Of(TextValue.From(TextColoreTastiAttivi)) > ResourceArrays.GetIntValue(0))
            {
                try
                {
                    // The brush built here is thrown away; building it is the test. A missing
                    // component raises an index error and a component that ByteValue.Parse rejects
                    // raises a parse error, and either one lands in the catch below before the
                    // normal brush is applied.
                    BrushBuilder.Create(ColorBuilder.FromRgb(ByteValue.Parse(strArray[ResourceArrays.GetIntValue(0)]), ByteValue.Parse(strArray[ResourceArrays.GetIntValue(7)]), ByteValue.Parse(strArray[ResourceArrays.GetIntValue(8)])));
                    TextColoreTastiAttiviBackground = BrushBuilder.Create(NormalColor.Get());
                }
                catch (System.Exception)
                {
                    // The failure pattern used throughout: show a window-resource message (37088
                    // here), paint the failing field's error brush, set iCheckOk and return.
                    // Nothing after this point runs, so none of the ConfigurationStore writes
                    // below happen.
                    MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                    TextColoreTastiAttiviBackground = BrushBuilder.Create(ErrorColor.Get());
                    iCheckOk = ResourceArrays.GetIntValue(7);
                    return ResourceArrays.GetIntValue(0) != 0;
                }
            }
            // Second colour, handled like the first. strArray is overwritten by the new split, so
            // no pieces from the first colour carry over.
            String szDati_2 = TextValue.From(TextColoreSfondoFrame);
            strArray = TextSplitter.Split(szDati_2, szDelimiter);
            if (TextLength.Of(TextValue.From(TextColoreSfondoFrame)) > ResourceArrays.GetIntValue(0))
            {
                try
                {
                    BrushBuilder.Create(ColorBuilder.FromRgb(ByteValue.Parse(strArray[ResourceArrays.GetIntValue(0)]), ByteValue.Parse(strArray[ResourceArrays.GetIntValue(7)]), ByteValue.Parse(strArray[ResourceArrays.GetIntValue(8)])));
                    TextColoreSfondoFrameBackground = BrushBuilder.Create(NormalColor.Get());
                }
                catch (System.Exception)
                {
                    MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                    TextColoreSfondoFrameBackground = BrushBuilder.Create(ErrorColor.Get());
                    iCheckOk = ResourceArrays.GetIntValue(7);
                    return ResourceArrays.GetIntValue(0) != 0;
                }
            }
            // Third colour, with the same steps. This is the last optional colour before the
            // required sizes.
            String szDati_3 = TextValue.From(TextColoreSfondoDocumento);
            strArray = TextSplitter.Split(szDati_3, szDelimiter);
            if (TextLength.Of(TextValue.From(TextColoreSfondoDocumento)) > ResourceArrays.GetIntValue(0))
            {
                try
                {
                    BrushBuilder.Create(ColorBuilder.FromRgb(ByteValue.Parse(strArray[ResourceArrays.GetIntValue(0)]), ByteValue.Parse(strArray[ResourceArrays.GetIntValue(7)]), ByteValue.Parse(strArray[ResourceArrays.GetIntValue(8)])));
                    TextColoreSfondoDocumentoBackground = BrushBuilder.Create(NormalColor.Get());
                }
                catch (System.Exception)
                {
                    MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                    TextColoreSfondoDocumentoBackground = BrushBuilder.Create(ErrorColor.Get());
                    iCheckOk = ResourceArrays.GetIntValue(7);
                    return ResourceArrays.GetIntValue(0) != 0;
                }
            }
            // Size fields are required. Empty text takes the else branch and shows message 37119,
            // which sets it apart from the 37088 shown for text that is present but not
            // acceptable.
            if (TextLength.Of(TextValue.From(TextLarghCampoFirma)) > ResourceArrays.GetIntValue(0))
            {
                // iPos1 only gives TryParse somewhere to write. The range test below reads the
                // number again from the text through IntegerValue.Of.
                int iPos1 = ResourceArrays.GetIntValue(0);
                if (!IntegerParser.TryParse(TextValue.From(TextLarghCampoFirma), ref iPos1))
                {
                    MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                    TextLarghCampoFirmaBackground = BrushBuilder.Create(ErrorColor.Get());
                    iCheckOk = ResourceArrays.GetIntValue(7);
                    return ResourceArrays.GetIntValue(0) != 0;
                }
                else
                {
                    // A parsed value must also be greater than the array entry used as the length
                    // threshold. A value at or below it gets the error brush and message 37088,
                    // the same as unparseable text.
                    if (IntegerValue.Of(TextValue.From(TextLarghCampoFirma)) > ResourceArrays.GetIntValue(0))
                    {
                        TextLarghCampoFirmaBackground = BrushBuilder.Create(NormalColor.Get());
                    }
                    else
                    {
                        MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                        TextLarghCampoFirmaBackground = BrushBuilder.Create(ErrorColor.Get());
                        iCheckOk = ResourceArrays.GetIntValue(7);
                        return ResourceArrays.GetIntValue(0) != 0;
                    }
                }
            }
            else
            {
                MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37119))));
                TextLarghCampoFirmaBackground = BrushBuilder.Create(ErrorColor.Get());
                iCheckOk = ResourceArrays.GetIntValue(7);
                return ResourceArrays.GetIntValue(0) != 0;
            }
            // This field repeats the size check above; its error brush goes to its own background.
            if (TextLength.Of(TextValue.From(TextAltCampoFirma)) > ResourceArrays.GetIntValue(0))
            {
                int iPos1 = ResourceArrays.GetIntValue(0);
                if (!IntegerParser.TryParse(TextValue.From(TextAltCampoFirma), ref iPos1))
                {
                    MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                    TextAltCampoFirmaBackground = BrushBuilder.Create(ErrorColor.Get());
                    iCheckOk = ResourceArrays.GetIntValue(7);
                    return ResourceArrays.GetIntValue(0) != 0;
                }
                else
                {
                    if (IntegerValue.Of(TextValue.From(TextAltCampoFirma)) > ResourceArrays.GetIntValue(0))
                    {
                        TextAltCampoFirmaBackground = BrushBuilder.Create(NormalColor.Get());
                    }
                    else
                    {
                        MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                        TextAltCampoFirmaBackground = BrushBuilder.Create(ErrorColor.Get());
                        iCheckOk = ResourceArrays.GetIntValue(7);
                        return ResourceArrays.GetIntValue(0) != 0;
                    }
                }
            }
            else
            {
                MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37119))));
                TextAltCampoFirmaBackground = BrushBuilder.Create(ErrorColor.Get());
                iCheckOk = ResourceArrays.GetIntValue(7);
                return ResourceArrays.GetIntValue(0) != 0;
            }
            // Text-field width, checked by the same three steps as the signature sizes: non-empty,
            // integer parse, then range.
            if (TextLength.Of(TextValue.From(TextLarghCampoTesto)) > ResourceArrays.GetIntValue(0))
            {
                int iPos1 = ResourceArrays.GetIntValue(0);
                if (!IntegerParser.TryParse(TextValue.From(TextLarghCampoTesto), ref iPos1))
                {
                    MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                    TextLarghCampoTestoBackground = BrushBuilder.Create(ErrorColor.Get());
                    iCheckOk = ResourceArrays.GetIntValue(7);
                    return ResourceArrays.GetIntValue(0) != 0;
                }
                else
                {
                    if (IntegerValue.Of(TextValue.From(TextLarghCampoTesto)) > ResourceArrays.GetIntValue(0))
                    {
                        TextLarghCampoTestoBackground = BrushBuilder.Create(NormalColor.Get());
                    }
                    else
                    {
                        MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                        TextLarghCampoTestoBackground = BrushBuilder.Create(ErrorColor.Get());
                        iCheckOk = ResourceArrays.GetIntValue(7);
                        return ResourceArrays.GetIntValue(0) != 0;
                    }
                }
            }
            else
            {
                MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37119))));
                TextLarghCampoTestoBackground = BrushBuilder.Create(ErrorColor.Get());
                iCheckOk = ResourceArrays.GetIntValue(7);
                return ResourceArrays.GetIntValue(0) != 0;
            }
            // Text-field height, the fourth and last required size. A failure here stops the
            // method before any image path is looked at.
            if (TextLength.Of(TextValue.From(TextAltCampoTesto)) > ResourceArrays.GetIntValue(0))
            {
                int iPos1 = ResourceArrays.GetIntValue(0);
                if (!IntegerParser.TryParse(TextValue.From(TextAltCampoTesto), ref iPos1))
                {
                    MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                    TextAltCampoTestoBackground = BrushBuilder.Create(ErrorColor.Get());
                    iCheckOk = ResourceArrays.GetIntValue(7);
                    return ResourceArrays.GetIntValue(0) != 0;
                }
                else
                {
                    if (IntegerValue.Of(TextValue.From(TextAltCampoTesto)) > ResourceArrays.GetIntValue(0))
                    {
                        TextAltCampoTestoBackground = BrushBuilder.Create(NormalColor.Get());
                    }
                    else
                    {
                        MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37088))));
                        TextAltCampoTestoBackground = BrushBuilder.Create(ErrorColor.Get());
                        iCheckOk = ResourceArrays.GetIntValue(7);
                        return ResourceArrays.GetIntValue(0) != 0;
                    }
                }
            }
            else
            {
                MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37119))));
                TextAltCampoTestoBackground = BrushBuilder.Create(ErrorColor.Get());
                iCheckOk = ResourceArrays.GetIntValue(7);
                return ResourceArrays.GetIntValue(0) != 0;
            }
            // Logo paths are optional. For a non-empty path, ImageValidator.IsValid is called only
            // when TextComparer.Compare returns true; when it returns false, the path gets the
            // normal brush without being examined.
            if (TextLength.Of(TextValue.From(TextDirLogo_1)) > ResourceArrays.GetIntValue(0))
            {
                if (TextComparer.Compare(TextValue.From(TextDirLogo_1), SuperViewModel.defaultLogo_1))
                {
                    if (ImageValidator.IsValid(TextDirLogo_1))
                    {
                        Txt_DirLogo_1Background = BrushBuilder.Create(NormalColor.Get());
                    }
                    else
                    {
                        // Image-path failures show message 37110 rather than the 37088 used for
                        // colour and size failures.
                        MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37110))));
                        Txt_DirLogo_1Background = BrushBuilder.Create(ErrorColor.Get());
                        iCheckOk = ResourceArrays.GetIntValue(7);
                        return ResourceArrays.GetIntValue(0) != 0;
                    }
                }
                else
                {
                    Txt_DirLogo_1Background = BrushBuilder.Create(NormalColor.Get());
                }
            }
            // Second logo, using the same comparer-then-validator sequence and its own background
            // brush.
            if (TextLength.Of(TextValue.From(TextDirLogo_2)) > ResourceArrays.GetIntValue(0))
            {
                if (TextComparer.Compare(TextValue.From(TextDirLogo_2), SuperViewModel.defaultLogo_1))
                {
                    if (ImageValidator.IsValid(TextDirLogo_2))
                    {
                        Txt_DirLogo_2Background = BrushBuilder.Create(NormalColor.Get());
                    }
                    else
                    {
                        MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37110))));
                        Txt_DirLogo_2Background = BrushBuilder.Create(ErrorColor.Get());
                        iCheckOk = ResourceArrays.GetIntValue(7);
                        return ResourceArrays.GetIntValue(0) != 0;
                    }
                }
                else
                {
                    Txt_DirLogo_2Background = BrushBuilder.Create(NormalColor.Get());
                }
            }
            // The three icon paths go straight to ImageValidator.IsValid when non-empty, with no
            // comparer step, in this order: unchecked, unchecked-request, checked.
            if (TextLength.Of(TextValue.From(TextPathIconaUnChecked)) > ResourceArrays.GetIntValue(0))
            {
                if (ImageValidator.IsValid(TextPathIconaUnChecked))
                {
                    Txt_PathIconaUnCheckedBackground = BrushBuilder.Create(NormalColor.Get());
                }
                else
                {
                    MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37110))));
                    Txt_PathIconaUnCheckedBackground = BrushBuilder.Create(ErrorColor.Get());
                    iCheckOk = ResourceArrays.GetIntValue(7);
                    return ResourceArrays.GetIntValue(0) != 0;
                }
            }
            if (TextLength.Of(TextValue.From(TextPathIconaUnCheckedRequest)) > ResourceArrays.GetIntValue(0))
            {
                if (ImageValidator.IsValid(TextPathIconaUnCheckedRequest))
                {
                    Txt_PathIconaUnCheckedRequestBackground = BrushBuilder.Create(NormalColor.Get());
                }
                else
                {
                    MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37110))));
                    Txt_PathIconaUnCheckedRequestBackground = BrushBuilder.Create(ErrorColor.Get());
                    iCheckOk = ResourceArrays.GetIntValue(7);
                    return ResourceArrays.GetIntValue(0) != 0;
                }
            }
            if (TextLength.Of(TextValue.From(TextPathIconaChecked)) > ResourceArrays.GetIntValue(0))
            {
                if (ImageValidator.IsValid(TextPathIconaChecked))
                {
                    Txt_PathIconaCheckedBackground = BrushBuilder.Create(NormalColor.Get());
                }
                else
                {
                    MessageDisplay.Show(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(37110))));
                    Txt_PathIconaCheckedBackground = BrushBuilder.Create(ErrorColor.Get());
                    iCheckOk = ResourceArrays.GetIntValue(7);
                    return ResourceArrays.GetIntValue(0) != 0;
                }
            }
            // From here on every field has passed, and the values go into the ConfigurationStore
            // singleton. Each value is read from its own property, so the order of these writes does
            // not matter to one another.
            ConfigurationStore.GetInstance().ColoreTastiAttivi = TextColoreTastiAttivi;
            ConfigurationStore.GetInstance().ColoreSfondoFrame = TextColoreSfondoFrame;
            ConfigurationStore.GetInstance().ColoreSfondoDocumento = TextColoreSfondoDocumento;
            ConfigurationStore.GetInstance().LarghCampoFirma = TextLarghCampoFirma;
            ConfigurationStore.GetInstance().AltCampoFirma = TextAltCampoFirma;
            ConfigurationStore.GetInstance().LarghCampoTesto = TextLarghCampoTesto;
            ConfigurationStore.GetInstance().AltCampoTesto = TextAltCampoTesto;
            // This write takes the backing field directly, while the neighbouring writes read
            // the properties.
            ConfigurationStore.GetInstance().PathIconaUnChecked = strTextPathIconaUnChecked;
            ConfigurationStore.GetInstance().PathIconaUnCheckedRequest = TextPathIconaUnCheckedRequest;
            ConfigurationStore.GetInstance().PathIconaChecked = TextPathIconaChecked;
            // Signature colour: the first radio set, in the order blue, black, red, picks the
            // stored string. With none set, this chain assigns nothing.
            if (Rbtn_SignBlueIsChecked)
            {
                ConfigurationStore.GetInstance().ColoreFirma = StringResources.GetString(37645);
            }
            else if (Rbtn_SignBlackIsChecked)
            {
                ConfigurationStore.GetInstance().ColoreFirma = StringResources.GetString(37642);
            }
            else if (Rbtn_SignRedIsChecked)
            {
                ConfigurationStore.GetInstance().ColoreFirma = StringResources.GetString(37632);
            }

            // Stroke thickness: the final else also covers the case where no radio is set, so
            // SpessoreTratto is assigned on every passing call.
            if (Rbtn_TrattoNormaleIsChecked)
            {
                ConfigurationStore.GetInstance().SpessoreTratto = StringResources.GetString(37660);
            }
            else if (Rbtn_TrattoMedioIsChecked)
            {
                ConfigurationStore.GetInstance().SpessoreTratto = StringResources.GetString(37652);
            }
            else
            {
                ConfigurationStore.GetInstance().SpessoreTratto = StringResources.GetString(37650);
            }

            // The raw selected index goes to the store; the file gets a mapped string instead.
            ConfigurationStore.GetInstance().FormatoData = Cbo_FormatoDataSelectedIndex;
            // These four colours were not checked and are copied as entered. The two logo paths
            // passed their checks above and are copied after them.
            ConfigurationStore.GetInstance().ColoreBordoFrame = TextColoreBordoFrame;
            ConfigurationStore.GetInstance().ColorePannelloConfig = TextColorePannelloConfig;
            ConfigurationStore.GetInstance().ColoreBannerDatiBiometrici = TextColoreBannerDatiBiometrici;
            ConfigurationStore.GetInstance().ColoreTestoBanner = TextColoreTestoBanner;
            ConfigurationStore.GetInstance().DirLogo_1 = TextDirLogo_1;
            ConfigurationStore.GetInstance().DirLogo_2 = TextDirLogo_2;

            // Reached only when no check returned early. The caller in the constructor writes the
            // file when this method returns true.
            return ResourceArrays.GetIntValue(7) != 0;
        }
        /// <summary>
        /// Index 0 maps to string 42754 in the file and one resource-array index maps to 42776. Any
        /// other index writes an empty element. Neither method here copies this index to
        /// ConfigurationStore.
        /// </summary>
        public int Cbo_LinguaSelectedIndex
		{ 
            get { return cbo_LinguaSelectedIndex;  }
            set { cbo_LinguaSelectedIndex = value;  }
        }
        /// <summary>
        /// Written as the second element of the third XML section, right after the language.
        /// </summary>
        public bool Chk_StampaDocumentoIsChecked
		{ 
            get { return chk_StampaDocumentoIsChecked;  }
            set { chk_StampaDocumentoIsChecked = value;  }
        }
        /// <summary>
        /// Written to the third section as its text, through the backing field, right after the
        /// print flag. No check here reads it, and no method here sets its background brush.
        /// </summary>
        public string TextNumeroCopie
        {
            get { return textNumeroCopie;  }
            set { textNumeroCopie = value;  }
        }
        public SolidColorBrush TextNumeroCopieBackground
        {
            get { return textNumeroCopieBackground; }
            set { textNumeroCopieBackground = value; }
        }
        /// <summary>
        /// Written to the second XML section right after the date format, followed by the mail flag
        /// and the add-signature flag.
        /// </summary>
        public bool Chk_DisabilitaStampaIsChecked
        {
            get { return chk_DisabilitaStampaIsChecked; }
            set { chk_DisabilitaStampaIsChecked = value; }
        }
        public bool Chk_DisabilitaMailIsChecked
		{ 
            get { return chk_DisabilitaMailIsChecked; }
            set { chk_DisabilitaMailIsChecked = value; }
        }
        public bool Chk_DisabilitaAggiuntaFirmaIsChecked
		{ 
            get { return chk_DisabilitaAggiuntaFirmaIsChecked; }
            set { chk_DisabilitaAggiuntaFirmaIsChecked = value; }
        }
        /// <summary>
        /// The add-text, scanner and attach flags go to the third section, in that order, right
        /// after the copy count.
        /// </summary>
        public bool Chk_DisabilitaAggiuntaTestoIsChecked
		{ 
            get { return chk_DisabilitaAggiuntaTestoIsChecked; }
            set { chk_DisabilitaAggiuntaTestoIsChecked = value; }
        }
        public bool Chk_DisabilitaScannerIsChecked
		{ 
             get { return chk_DisabilitaScannerIsChecked; }
            set { chk_DisabilitaScannerIsChecked = value; }
        }
        public bool Chk_DisabilitaAllegaIsChecked
		{ 
            get { return chk_DisabilitaAllegaIsChecked; }
            set { chk_DisabilitaAllegaIsChecked = value; }
        }
        /// <summary>
        /// The status-file, skip-steps and tablet flags follow the attach flag in the third
        /// section, each written with its IsChecked value.
        /// </summary>
        public bool Chk_ScriviFileStatusIsChecked
		{ 
            get { return chk_ScriviFileStatusIsChecked; }
            set { chk_ScriviFileStatusIsChecked = value; }
        }
        public bool Chk_SaltaPassaggiIsChecked
        {
            get { return chk_SaltaPassaggiIsChecked; }
            set { chk_SaltaPassaggiIsChecked = value; }
        }
        public bool Chk_DirettoSuTavolettaIsChecked
		{ 
            get { return chk_DirettoSuTavolettaIsChecked; }
            set { chk_DirettoSuTavolettaIsChecked = value; }
        }
        /// <summary>
        /// View state only: the writer saves Chk_DirettoSuTavolettaIsChecked, not this flag.
        /// </summary>
        public bool Chk_DirettoSuTavolettaIsEnabled
		{ 
            get { return chk_DirettoSuTavolettaIsEnabled; }
            set { chk_DirettoSuTavolettaIsEnabled = value; }
        }
        /// <summary>
        /// Written to the third section after the tablet flag, then the automatic-save flag.
        /// </summary>
        public bool Chk_ElabFileDirectoryIsChecked
		{ 
            get { return chk_ElabFileDirectoryIsChecked; }
            set { chk_ElabFileDirectoryIsChecked = value; }
        }
        public bool Chk_SalvaAutomaticoIsChecked
		{ 
            get { return chk_SalvaAutomaticoIsChecked; }
            set { chk_SalvaAutomaticoIsChecked = value; }
        }
        /// <summary>
        /// Written to the fourth section through its backing field, between the biometric flag and
        /// the sign-once flag, not beside the other flows in the third section.
        /// </summary>
        public bool Chk_SteppingAutomaticoIsChecked
        {
            get { return chk_SteppingAutomaticoIsChecked; }
            set { chk_SteppingAutomaticoIsChecked = value; }
        }
        public bool Chk_SteppingAutomaticoIsEnabled
		{ 
            get { return chk_SteppingAutomaticoIsEnabled; }
            set { chk_SteppingAutomaticoIsEnabled = value; }
        }
        public bool Chk_SaltaPassaggiIsEnabled
		{ 
            get { return chk_SaltaPassaggiIsEnabled; }
            set { chk_SaltaPassaggiIsEnabled = value; }
        }
        public SolidColorBrush Txt_PasswordManagingBackground
		{ 
            get { return scTxt_PasswordManagingBackground; }
            set { scTxt_PasswordManagingBackground = value; }
        }
        public Visibility PanelPswManagingVisibility
		{ 
            get { return panelPswManagingPanelVisibility; }
            set { panelPswManagingPanelVisibility = value; }
        }

        /// <summary>
        /// The design and XML-value flags follow automatic save in the third section, then
        /// close-after-save.
        /// </summary>
        public bool Chk_ProgettaFirmeIsChecked
        {
            get { return chk_ProgettaFirmeIsChecked; }
            set { chk_ProgettaFirmeIsChecked = value; }
        }
        public bool Chk_ValorizzazioneDaXML
        {
            get { return chk_ValorizzazioneDaXML; }
            set { chk_ValorizzazioneDaXML = value; }
        }
        public bool Chk_ChiusuraDopoSalvataggioIsChecked
        {
            get { return chk_ChiusuraDopoSalvataggioIsChecked; }
            set { chk_ChiusuraDopoSalvataggioIsChecked = value; }
        }
        /// <summary>
        /// The three device flags are written to the third section in the order 430, 5, Schermo,
        /// followed by the monitor flag and then the log flag.
        /// </summary>
        public bool Chk_STU_430IsChecked
        {
            get { return chk_STU_430IsChecked; }
            set { chk_STU_430IsChecked = value; }
        }
        public bool Chk_STU_5IsChecked
        {
            get { return chk_STU_5IsChecked; }
            set { chk_STU_5IsChecked = value; }
        }
        public bool Chk_STU_SchermoIsChecked
        {
            get { return chk_STU_SchermoIsChecked; }
            set { chk_STU_SchermoIsChecked = value; }
        }
        public bool Chk_STU_SchermoIsEnabled
        {
            get { return chk_STU_SchermoIsEnabled; }
            set { chk_STU_SchermoIsEnabled = value; }
        }
        public bool Chk_AbilitaMonitorIsChecked
        {
            get { return chk_AbilitaMonitorIsChecked; }
            set { chk_AbilitaMonitorIsChecked = value; }
        }
        public bool Chk_AbilitaMonitorIsEnabled
        {
            get { return chk_AbilitaMonitorIsEnabled; }
            set { chk_AbilitaMonitorIsEnabled = value; }
        }
        public bool Chk_Salva_LogIsChecked
        {
            get { return chk_Salva_LogIsChecked; }
            set { chk_Salva_LogIsChecked = value; }
        }
        public bool Chk_DisabilitaAggiuntaTestoIsEnabled
        {
            get { return chk_DisabilitaAggiuntaTestoIsEnabled; }
            set { chk_DisabilitaAggiuntaTestoIsEnabled = value; }
        }
        public bool Chk_DisabilitaAllegaIsEnabled
        {
            get { return chk_DisabilitaAllegaIsEnabled; }
            set { chk_DisabilitaAllegaIsEnabled = value; }
        }
        public bool Chk_DisabilitaScannerIsEnabled
        {
            get { return chk_DisabilitaScannerIsEnabled; }
            set { chk_DisabilitaScannerIsEnabled = value; }
        }

        /// <summary>
        /// The script path and its extra parameters are written as text to the third section, after
        /// the log flag and before the two flags for when the script runs.
        /// </summary>
        public string TextEsecuzioneScript
        {
            get { return strEsecuzioneScript; }
            set { strEsecuzioneScript = value; }
        }
        public SolidColorBrush Txt_EsecuzioneScriptBackground
        {
            get { return scTxt_EsecuzioneScriptBackground; }
            set { scTxt_EsecuzioneScriptBackground = value; }
        }
        public string TextParametriAggiuntiviScript
        {
            get { return strParametriAggiuntiviScript; }
            set { strParametriAggiuntiviScript = value; }
        }
        public SolidColorBrush Txt_ParametriAggiuntiviScriptBackground
        {
            get { return scTxt_ParametriAggiuntiviScriptBackground; }
            set { scTxt_ParametriAggiuntiviScriptBackground = value; }
        }
        /// <summary>
        /// Written to the third section after the script parameters, before the run-on-save flag.
        /// </summary>
        public bool Chk_EseguiScriptInChiusuraIsChecked
        {
            get { return chk_EseguiScriptInChiusuraIsChecked; }
            set { chk_EseguiScriptInChiusuraIsChecked = value; }
        }
        public bool Chk_EseguiScriptSuSalvaIsChecked
        {
            get { return chk_EseguiScriptSuSalvaIsChecked; }
            set { chk_EseguiScriptSuSalvaIsChecked = value; }
        }
        /// <summary>
        /// Written as the first element of the fourth section, through its backing field. No check
        /// here confirms its format.
        /// </summary>
        public string TextPreavvisoScadenzaCertificati
        {
            get { return strTextPreavvisoScadenzaCertificati; }
            set { strTextPreavvisoScadenzaCertificati = value; }
        }
        public SolidColorBrush Txt_PreavvisoScadenzaCertificatiBackground
        {
            get { return scTxt_PreavvisoScadenzaCertificatiBackground; }
            set { scTxt_PreavvisoScadenzaCertificatiBackground = value; }
        }

        /// <summary>
        /// The last element of the third section. The end call after it closes that section.
        /// </summary>
        public bool Chk_VisualizzaGestLicenzaIsChecked
        {
            get { return chk_VisualizzaGestLicenzaIsChecked; }
            set { chk_VisualizzaGestLicenzaIsChecked = value; }
        }

        /// <summary>
        /// Written as the second element of the fourth section, right after the certificate notice.
        /// </summary>
        public bool Chk_FirmaSenzaDatiBiometriciIsChecked
		{ 
            get { return chk_FirmaSenzaDatiBiometriciIsChecked; }
            set { chk_FirmaSenzaDatiBiometriciIsChecked = value; }
        }
        public bool Chk_FirmaSenzaDatiBiometriciIsEnabled
		{ 
            get { return chk_FirmaSenzaDatiBiometriciIsEnabled; }
            set { chk_FirmaSenzaDatiBiometriciIsEnabled = value; }
        }
        public bool Chk_FirmaUnaVoltaIsEnabled
		{ 
            get { return chk_FirmaUnaVoltaIsEnabled; }
            set { chk_FirmaUnaVoltaIsEnabled = value; }
        }
        /// <summary>
        /// Its name spells Unavolta, while the enabled flag spells UnaVolta, so bindings must use
        /// each name exactly. It is written to the fourth section after automatic stepping.
        /// </summary>
        public bool Chk_FirmaUnavoltaIsChecked
		{ 
            get { return chk_FirmaUnavoltaIsChecked; }
            set { chk_FirmaUnavoltaIsChecked = value; }
        }
        /// <summary>
        /// Written to the fourth section between the sign-once flag and the image-signature
        /// directory.
        /// </summary>
        public bool Chk_InfoFirmaSuStampaIsChecked
        {
            get { return chk_InfoFirmaSuStampaIsChecked; }
            set { chk_InfoFirmaSuStampaIsChecked = value; }
        }
        public bool Chk_InfoFirmaSuStampaIsEnabled
        {
            get { return chk_InfoFirmaSuStampaIsEnabled; }
            set { chk_InfoFirmaSuStampaIsEnabled = value; }
        }
        /// <summary>
        /// Written to the fourth section as its text, through the backing field. No check here
        /// examines the path.
        /// </summary>
        public string TextDirFirmaconImgDaFile
		{ 
            get { return strTextDirFirmaconImgDaFile; }
            set { strTextDirFirmaconImgDaFile = value; }
        }
        public SolidColorBrush Txt_DirFirmaConImgDaFileBackground
		{ 
            get { return scTxt_DirFirmaConImgDaFileBackground; }
            set { scTxt_DirFirmaConImgDaFileBackground = value; }
        }
        public bool Txt_DirFirmaConImgDaFileIsEnabled
		{ 
            get { return txt_DirFirmaConImgDaFileIsEnabled; }
            set { txt_DirFirmaConImgDaFileIsEnabled = value; }
        }
        public bool ImgApriDirFirmaConImgDaFileIsEnabled
		{ 
            get { return img_ApriDirFirmaConImgDaFileIsEnabled; }
            set { img_ApriDirFirmaConImgDaFileIsEnabled = value; }
        }
        /// <summary>
        /// Written into the fourth section as the text held here, between the config directory and
        /// the hidden-mode flag.
        /// </summary>
        public string TextPswGestioneFunzioni
        {
            get { return strTextPswGestioneFunzioni; }
            set { strTextPswGestioneFunzioni = value; }
        }
        public SolidColorBrush Txt_PswGestioneFunzioniBackground
        {
            get { return scTxt_PswGestioneFunzioniBackground; }
            set { scTxt_PswGestioneFunzioniBackground = value; }
        }
        /// <summary>
        /// Written to the fourth section right before the config directory.
        /// </summary>
        public bool Chk_SalvaConfigIsChecked
        {
            get { return chk_SalvaConfigIsChecked; }
            set { chk_SalvaConfigIsChecked = value; }
        }
        public SolidColorBrush Txt_DirFileConfigBackground
        {
            get { return scTxt_DirFileConfigBackground; }
            set { scTxt_DirFileConfigBackground = value; }
        }

        public bool ImgApriDirFileConfigIsEnabled
        {
            get { return img_ApriDirFileConfigIsEnabled; }
            set { img_ApriDirFileConfigIsEnabled = value; }
        }
        public bool Txt_DirFileConfigIsEnabled
        {
            get { return txt_DirFileConfigIsEnabled; }
            set { txt_DirFileConfigIsEnabled = value; }
        }
        /// <summary>
        /// Also chooses where the file goes: ScriviFileConfigurazioni combines it with a resource
        /// file name. The same directory is then saved inside the file, in the fourth section.
        /// </summary>
        public string TextDirFileConfig
        {
            get { return textDirFileConfig; }
            set { textDirFileConfig = value; }
        }
        /// <summary>
        /// Hidden mode and today's date are the last two elements of the fourth section, in that
        /// order.
        /// </summary>
        public bool Chk_ModalitaNascostaIsChecked
        {
            get { return chk_ModalitaNascostaIsChecked; }
            set { chk_ModalitaNascostaIsChecked = value; }
        }

        public bool Chk_ImpostaDataOdiernaIsChecked
        {
            get { return chk_ImpostaDataOdiernaIsChecked; }
            set { chk_ImpostaDataOdiernaIsChecked = value; }
        }

        public bool Chk_VisualizzaTestFolderIsChecked
        {
            get { return chk_VisualizzaTestFolderIsChecked; }
            set { chk_VisualizzaTestFolderIsChecked = value; }
        }

        public bool Chk_UtilizzaSoloGrafoIsChecked
        {
            get { return chk_UtilizzaSoloGrafoIsChecked; }
            set { chk_UtilizzaSoloGrafoIsChecked = value; }
        }
        /// <summary>
        /// Each command property returns its readonly field directly, so the view gets the same
        /// instance on every read.
        /// </summary>
        public RelayCommand ApriCommandDirSalvataggio
        {
            get { return apriCommandDirSalvataggio_Key; }
        }
        public RelayCommand ApriCommandDirApertura
        {
            get { return apriCommandDirApertura_Key;  }
        }
        public RelayCommand ImpostazioniInizialiFileNamingCommand
        {
            get { return impostazioniInizialiFileNamingCommand_Key; }
        }
        public RelayCommand ColoreTastiAttiviCommand
        {
            get { return coloreTastiAttiviCommand_Key; }
        }
        public RelayCommand ColoreSfondoFrameCommand
        {
            get { return coloreSfondoFrameCommand_Key; }
        }
        public RelayCommand ColoreSfondoDocumentoCommand
        {
            get { return coloreSfondoDocumentoCommand_Key; }
        }
        public RelayCommand ColoreBordoFrameCommand
        {
            get { return coloreBordoFrameCommand_Key; }
        }
        public RelayCommand ColorePannelloConfigCommand
        {
            get { return colorePannelloConfigCommand_Key; }
        
        }
        public RelayCommand ColoreBannerDatiBiometriciCommand
        {
            get { return coloreBannerDatiBiometriciCommand_Key; }
        }
        public RelayCommand ColoreTestoBannerCommand
        {
            get { return coloreTestoBannerCommand_Key; }
        }
        public RelayCommand ApriCommandDirLogo_1
        {
            get { return apriCommandDirLogo_1_Key; }
        }
        public RelayCommand ApriCommandDirLogo_2
        {
            get { return apriCommandDirLogo_2_Key; }
        }
        public RelayCommand ApriPathIconaUnCheckedRequestCommand 
        {
            get { return apriPathIconaUnCheckedRequestCommand_Key;  }
        }
        public RelayCommand ApriPathIconaCheckedCommand
        {
            get { return apriPathIconaCheckedCommand_Key;  }
        }
        public RelayCommand ImpostazioniInizialiLayoutCommand
        {
            get { return impostazioniInizialiLayoutCommand_Key;  }
        }
        public RelayCommand ImpostazioniInizialiManagingCommand
        {
            get { return impostazioniInizialiManagingCommand_Key;  }
        }
        public RelayCommand<PasswordBox> ControllaPSWManagingCommand
        {
            get { return controllaPSWManagingCommand_Key;  }
        }
        public RelayCommand ImpostazioniInizialiCertifiedCommand
        {
            get { return impostazioniInizialiCertifiedCommand_Key;  }
        }
        public RelayCommand ApriDirFirmaConImgDaFileCommand
        {
            get { return apriDirFirmaConImgDaFileCommand_Key;  }
        }
        public RelayCommand ApriDirFileConfigCommand
        {
            get { return apriDirFileConfigCommand_Key;  }
        }
        public RelayCommand ApriDirEsecuzioneScriptCommand
        {
            get { return apriDirEsecuzioneScriptCommand_Key;  }
        }
        public RelayCommand ImpostazioniInizialiVendorCommand
        {
            get { return impostazioniInizialiVendorCommand_Key;  }
        }

        public RelayCommand RipristinoTotaleImpostazioniCommand
        {
            get { return ripristinoTotaleImpostazioniCommand_Key;  }
        }
        /// <summary>
        /// Built in the constructor; it runs CheckImputazioneLayout and then, on a true result,
        /// this class's writer.
        /// </summary>
        public RelayCommand SalvaImpostazioniCommand
        {
            get { return salvaImpostazioniCommand_Key; }
        }
        //Scrivi file di configurazione
        public void ScriviFileConfigurazioni()
        {

            LogWriter.Write(this, StringResources.GetString(43552));
            // The file name comes from a resource string and the directory from the bound field.
            // Changing either moves the file the rest of the application has to find.
            String strFileConfig = PathBuilder.Combine(TextDirFileConfig, StringResources.GetString(43603));

            try
            {
                // The writer is created outside the inner try. If creating it throws, the finally
                // does not run and the outer catch logs the error.
                XmlTextWriter xml_w = XmlWriterBuilder.Create(strFileConfig, TextEncoding.Get());
                try
                {
                    // Indentation and formatting are set from resource-array entries before any
                    // content is written. The indentation set before most elements uses a
                    // different entry.
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(8));
                    XmlFormatting.Set(xml_w, (System.Xml.Formatting)ResourceArrays.GetIntValue(7));
                    XmlDocumentStart.Write(xml_w);
                    // The root and the four section tags are plain resource strings, while field
                    // tags are encoded window-resource texts. Renaming a section means editing
                    // StringResources; renaming a field means editing the window's resources.
                    XmlElementStart.Write(xml_w, StringResources.GetString(43647));
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    // First section: output and input directories, renaming texts, key fields, and
                    // the move and progressive flags.
                    XmlElementStart.Write(xml_w, StringResources.GetString(43634));
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));

                    // Element names come from localized window resources made into XML names,
                    // so the tags depend on those resource entries. A reader of this file must use
                    // the same names.
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(43655)))));
                    XmlValueWriter.Write(xml_w, strTextDirSalvataggio);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(43693)))));
                    XmlValueWriter.Write(xml_w, strTextNuovoNome);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(43680)))));
                    XmlValueWriter.Write(xml_w, strTextVecchioNomeNuovoNome);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(43720)))));
                    XmlValueWriter.Write(xml_w, strTextCampiChiave);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(43741)))));
                    XmlValueWriter.Write(xml_w, strTextDirApertura);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(43752)))));
                    // Booleans are turned into text by ToString everywhere in this method, which
                    // keeps their written form consistent.
                    XmlValueWriter.Write(xml_w, bChk_SpostaFileIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(43764)))));
                    XmlValueWriter.Write(xml_w, bChk_AssegnaProgressivoIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    // The second end call closes the first section. Each section ends with one end
                    // call beyond those of its fields.
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    // Second section: the layout values that CheckImputazioneLayout handled, plus
                    // the date format, three disable flags and the stroke flags.
                    XmlElementStart.Write(xml_w, StringResources.GetString(42248));
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42247)))));
                    XmlValueWriter.Write(xml_w, strTextColoreTastiAttivi);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42259)))));
                    XmlValueWriter.Write(xml_w, strTextColoreSfondoFrame);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42297)))));
                    XmlValueWriter.Write(xml_w, strTextColoreSfondoDocumento);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42305)))));
                    XmlValueWriter.Write(xml_w, strTextLarghCampoFirma);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42323)))));
                    XmlValueWriter.Write(xml_w, strTextAltCampoFirma);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42339)))));
                    XmlValueWriter.Write(xml_w, strTextLarghCampoTesto);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42381)))));
                    XmlValueWriter.Write(xml_w, strTextAltCampoTesto);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42397)))));
                    // Index 0 writes string 42386, and the next four cases compare the index with
                    // resource-array entries. An index that matches no case writes no text, which
                    // leaves an empty date-format element.
                    if (Cbo_FormatoDataSelectedIndex == 0)
                    {
                        XmlValueWriter.Write(xml_w, StringResources.GetString(42386));
                    }
                    else if (Cbo_FormatoDataSelectedIndex == ResourceArrays.GetIntValue(7))
                    {
                        XmlValueWriter.Write(xml_w, StringResources.GetString(42405));
                    }
                    else if (Cbo_FormatoDataSelectedIndex == ResourceArrays.GetIntValue(8))
                    {
                        XmlValueWriter.Write(xml_w, StringResources.GetString(42424));
                    }
                    else if (Cbo_FormatoDataSelectedIndex == ResourceArrays.GetIntValue(9))
                    {
                        XmlValueWriter.Write(xml_w, StringResources.GetString(42444));
                    }
                    else if (Cbo_FormatoDataSelectedIndex == ResourceArrays.GetIntValue(10))
                    {
                        XmlValueWriter.Write(xml_w, StringResources.GetString(42439));
                    }
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42458)))));
                    XmlValueWriter.Write(xml_w, chk_DisabilitaStampaIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42479)))));
                    XmlValueWriter.Write(xml_w, chk_DisabilitaMailIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42493)))));
                    XmlValueWriter.Write(xml_w, chk_DisabilitaAggiuntaFirmaIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41996)))));
                    // From here fields and properties are mixed. Each property returns its field
                    // unchanged, so both give the same written value.
                    XmlValueWriter.Write(xml_w, Rbtn_TrattoNormaleIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42004)))));
                    XmlValueWriter.Write(xml_w, Rbtn_TrattoMedioIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42018)))));
                    XmlValueWriter.Write(xml_w, Rbtn_TrattoGrassettoIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42052)))));
                    XmlValueWriter.Write(xml_w, TextColoreBordoFrame);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42071)))));
                    XmlValueWriter.Write(xml_w, TextColorePannelloConfig);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42110)))));
                    XmlValueWriter.Write(xml_w, TextColoreBannerDatiBiometrici);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42139)))));
                    XmlValueWriter.Write(xml_w, TextColoreTestoBanner);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42151)))));
                    XmlValueWriter.Write(xml_w, TextDirLogo_1);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42174)))));
                    XmlValueWriter.Write(xml_w, TextDirLogo_2);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42165)))));
                    XmlValueWriter.Write(xml_w, TextPathIconaUnChecked);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42178)))));
                    XmlValueWriter.Write(xml_w, TextPathIconaUnCheckedRequest);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42215)))));
                    XmlValueWriter.Write(xml_w, TextPathIconaChecked);
                    XmlElementEnd.Write(xml_w);
                    // Closes the second section after the last icon path.
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    // Third section: language, printing, disable flags, flow flags, device flags,
                    // logging and script settings.
                    XmlElementStart.Write(xml_w, StringResources.GetString(42226));
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42763)))));
                    // Only two indexes write text here, so the file can hold only those two
                    // language values.
                    if (Cbo_LinguaSelectedIndex == 0)
                    {
                        XmlValueWriter.Write(xml_w, StringResources.GetString(42754));
                    }
                    else if (Cbo_LinguaSelectedIndex == ResourceArrays.GetIntValue(7))
                    {
                        XmlValueWriter.Write(xml_w, StringResources.GetString(42776));
                    }
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42774)))));
                    XmlValueWriter.Write(xml_w, Chk_StampaDocumentoIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42815)))));
                    XmlValueWriter.Write(xml_w, textNumeroCopie);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42828)))));
                    XmlValueWriter.Write(xml_w, Chk_DisabilitaAggiuntaTestoIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42847)))));
                    XmlValueWriter.Write(xml_w, Chk_DisabilitaScannerIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42852)))));
                    XmlValueWriter.Write(xml_w, Chk_DisabilitaAllegaIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42870)))));
                    XmlValueWriter.Write(xml_w, Chk_ScriviFileStatusIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42885)))));
                    XmlValueWriter.Write(xml_w, Chk_SaltaPassaggiIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42897)))));
                    XmlValueWriter.Write(xml_w, Chk_DirettoSuTavolettaIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42914)))));
                    XmlValueWriter.Write(xml_w, Chk_ElabFileDirectoryIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42956)))));
                    XmlValueWriter.Write(xml_w, Chk_SalvaAutomaticoIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42972)))));
                    XmlValueWriter.Write(xml_w, Chk_ProgettaFirmeIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42982)))));
                    XmlValueWriter.Write(xml_w, Chk_ValorizzazioneDaXML.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42504)))));
                    XmlValueWriter.Write(xml_w, Chk_ChiusuraDopoSalvataggioIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42522)))));
                    XmlValueWriter.Write(xml_w, Chk_STU_430IsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42533)))));
                    XmlValueWriter.Write(xml_w, Chk_STU_5IsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42548)))));
                    XmlValueWriter.Write(xml_w, Chk_STU_SchermoIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42590)))));
                    XmlValueWriter.Write(xml_w, Chk_AbilitaMonitorIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42607)))));
                    XmlValueWriter.Write(xml_w, Chk_Salva_LogIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42593)))));
                    XmlValueWriter.Write(xml_w, TextEsecuzioneScript);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42611)))));
                    XmlValueWriter.Write(xml_w, TextParametriAggiuntiviScript);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42647)))));
                    XmlValueWriter.Write(xml_w, Chk_EseguiScriptInChiusuraIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42681)))));
                    XmlValueWriter.Write(xml_w, Chk_EseguiScriptSuSalvaIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42716)))));
                    XmlValueWriter.Write(xml_w, Chk_VisualizzaGestLicenzaIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    // Closes the third section after the licence flag.
                    XmlElementEnd.Write(xml_w);
                    // Fourth section: certificate notice, signature options, config-file location,
                    // function password, and mode flags.
                    XmlElementStart.Write(xml_w, StringResources.GetString(42707));
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(42721)))));
                    XmlValueWriter.Write(xml_w, strTextPreavvisoScadenzaCertificati);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41216)))));
                    XmlValueWriter.Write(xml_w, Chk_FirmaSenzaDatiBiometriciIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41252)))));
                    XmlValueWriter.Write(xml_w, chk_SteppingAutomaticoIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41288)))));
                    XmlValueWriter.Write(xml_w, Chk_FirmaUnavoltaIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41304)))));
                    XmlValueWriter.Write(xml_w, Chk_InfoFirmaSuStampaIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41322)))));
                    XmlValueWriter.Write(xml_w, strTextDirFirmaconImgDaFile);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41357)))));
                    XmlValueWriter.Write(xml_w, Chk_SalvaConfigIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41346)))));
                    // The directory this method used to place the file is also saved inside it.
                    XmlValueWriter.Write(xml_w, textDirFileConfig);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41363)))));
                    XmlValueWriter.Write(xml_w, strTextPswGestioneFunzioni);
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41401)))));
                    XmlValueWriter.Write(xml_w, Chk_ModalitaNascostaIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    XmlIndentation.Set(xml_w, ResourceArrays.GetIntValue(10));
                    XmlElementStart.Write(xml_w, XmlConvert.EncodeLocalName(ObjectText.From(WindowResources.Find(wLoaded, StringResources.GetString(41415)))));
                    XmlValueWriter.Write(xml_w, Chk_ImpostaDataOdiernaIsChecked.ToString());
                    XmlElementEnd.Write(xml_w);
                    // The first end call closes the fourth section and the second closes the root.
                    // After that the document is finished.
                    XmlElementEnd.Write(xml_w);
                    XmlElementEnd.Write(xml_w);
                    XmlWriterEnd.Finish(xml_w);
                }
                finally
                {
                    // Disposing here releases the file even when a write throws, before the outer
                    // catch logs the exception.
                    if (xml_w != null)
                    {
                        Disposer.Dispose(xml_w);
                    }
                }

            }
            catch (System.Exception exception)
            {
                // The log entry joins a resource prefix with the exception's text. Nothing is
                // rethrown, and the window shows no message for a failed write.
                LogWriter.Write(this, TextJoiner.Concat(StringResources.GetString(41425), ObjectText.From(exception)));
            }

        }
        /// <summary>
        /// Receives the PasswordBox control as its parameter, like the managing and vendor password
        /// commands.
        /// </summary>
        public RelayCommand<PasswordBox> ControllaPSWCertifiedCommand
        {
            get { return controllaPSWCertifiedCommand_Key;  }
        }
        public string TextPswCertified
		{ 
            get { return strTextPswCertified;  }
            set { strTextPswCertified = value; }
        }
        public Visibility PanelPswVisibility
		{ 
            get { return panelPswVisibility; }
            set { panelPswVisibility = value; }
        }
        public SolidColorBrush Txt_PasswordBackground
        {
            get { return scTxt_PasswordBackground;  }
            set { scTxt_PasswordBackground = value;  }
        }
        public RelayCommand<PasswordBox> ControllaPSWVendorCommand
        {
            get { return controllaPSWVendorCommand_Key; }
        }
        public string TextVendor
        {
            get { return txtVendor; }
            set { txtVendor = value; }
        }
        public SolidColorBrush Txt_VendorBackground
        {
            get { return scTxt_VendorBackground; }
            set { scTxt_VendorBackground = value; }
        }
        public Visibility PanelVendorVisibility
		{ 
            get { return panelVendorVisibility; }
            set { panelVendorVisibility = value; }
        }

        public int SelectedTabItem
        {
            get { return selectedTabItem; }
            set { selectedTabItem = value; }
        }
        /// <summary>
        /// These seven brushes are separate from the TextColore…Background brushes that
        /// CheckImputazioneLayout sets. Neither method in this class reads or assigns them.
        /// </summary>
        public SolidColorBrush BackGroundTastiAttivi
		{ 
            get { return scBackGroundTastiAttivi; }
            set { scBackGroundTastiAttivi = value; }
        }
        public SolidColorBrush BackGroundSfondoFrame
		{ 
            get { return scBackGroundSfondoFrame; }
            set { scBackGroundSfondoFrame = value; }
        }
        public SolidColorBrush BackGroundSfondoDocumento
		{ 
            get { return scBackGroundSfondoDocumento; }
            set { scBackGroundSfondoDocumento = value; }
        }
        public SolidColorBrush BackGroundBordoFrame
        {
            get { return scBackGroundBordoFrame; }
            set { scBackGroundBordoFrame = value; }
        }
        public SolidColorBrush BackGroundPannelloConfig
		{ 
            get { return scBackGroundPannelloConfig; }
            set { scBackGroundPannelloConfig = value; }
        }
        public SolidColorBrush BackGroundBannerDatiBiometrici
        {
            get { return scBackGroundBannerDatiBiometrici; }
            set { scBackGroundBannerDatiBiometrici = value; }
        }
        public SolidColorBrush BackGroundColoreTestoBanner
        {
            get { return scBackGroundColoreTestoBanner; }
            set { scBackGroundColoreTestoBanner = value; }
        }
        #endregion
    }
}
