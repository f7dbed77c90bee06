using System;

using BelraTix.server;
using BelraTix;
using System.Security.Permissions;
using System.Drawing;
using BelraTix.ViewModel;
using BelraTix.service.Controller;
using BelraTix.signature;
using System.Collections.Generic;

namespace BelraTix.service.Form
{
    /// <summary>
    /// Text and pen style applied to a single signature.
    /// </summary>
    public class SignInfo
    {
        /// <summary>
        /// Who and Why are the text put with the signature, such as the signer and the reason.
        /// </summary>
        public string Who {
            get;
            set;
        }
        private string who;
        public string Why {
            get;
            set;
        }
        private string why;
        public Color PenColor {
            get;
            set;
        }
        private Color penColor;
        /// <summary>
        /// Pen width in the units used by the signing SDK.
        /// </summary>
        public Single PenWidth {
            get;
            set;
        }
        private float penWidth;

    }
    /// <summary>
    /// Classe che racchiude il risultato di una firma con tavoletta grafica
    /// </summary>
    public class SignResult
    {
        /// <summary>
        /// True se la firma è stata annullata
        /// </summary>
        public Boolean Cancelled { get; }

        /// <summary>
        /// Immagine della firma in formato base64
        /// </summary>
        public String ImageBase64 { get; set; }

        /// <summary>
        /// Stringa contenente i dati biometrici acquisiti con la firma
        /// </summary>
        public String DataEncrypted { get; set; }

        private string imageBase64;
        private string dataEncrypted;
    }

    /// <summary>
    /// Classe per l'implementazione di controlli e lo svolgimento di firme sul documento allegato
    /// </summary>
    public class SignService
    {
        private ILogger logger;
        private HomePageViewModel homePageViewModel;
        /// <summary>
        /// Ink colour packed into a uint, matching WizardParams.SignInk.
        /// </summary>
        private uint signColor;
        private float signWidth;
        private string signWho;
        private string signWhy;
        /// <summary>
        /// When false, no biometric data is encrypted or returned.
        /// </summary>
        private bool useBiometricData;
        
        /// <summary>
        /// Colore delle firme 
        /// </summary>
        public uint SignColor { get; set; }

        /// <summary>
        /// Spessore della penna per il tratto della firma
        /// </summary>
        public float SignWidth { get; set; }

        /// <summary>
        /// Testo da mettere nel campo CHI della firma
        /// </summary>
        public string SignWho { get; set; }

        /// <summary>
        /// Testo da mettere nel campo PERCHE' della firma
        /// </summary>
        public string SignWhy { get; set; }
        
        /// <summary>
        /// True per utilizzare i dati biometrici nella firma
        /// </summary>
        public Boolean UseBiometricData { get; set; }

        private static SignService instance;

        /// <summary>
        /// Il servizio è uno solo: logger e pagina principale sono quelli della prima richiesta.
        /// </summary>
        public static SignService getInstance(ILogger logger, HomePageViewModel homePageViewModel)
        {
            if (instance == null)
            {
                instance = new SignService();
                instance.logger = logger;
                instance.homePageViewModel = homePageViewModel;
            }
            return instance;
        }

        /// <summary>
        /// Indice della chiave, scelto in base all'utente Windows
        /// </summary>
        public int KeyIdx { get; set; }

        /// <summary>
        /// Formato della firma
        /// </summary>
        public AdesType AdesType { get; set; }

        /// <summary>
        /// Uso dell'impronta digitale
        /// </summary>
        public Fingerprint Fingerprint { get; set; }

        public bool AllOrNone { get; set; }

        /// <summary>
        /// Crea la form della STU 530, vi avvia la firma dei campi sulle pagine e la mostra; chiusa la
        /// form, la pagina principale ne conclude la firma.
        /// </summary>
        public FormSTU_530 signDocument(List<Campo> campi, List<Pagine> pagine, List<Campo> campiRiposizionati, bool demo, bool removeMargin, bool notificaTSP, bool verificaFirmaCAdES)
        {
            FormSTU_530 form = new FormSTU_530(this, homePageViewModel);
            form.InitSign(campi, pagine, null, false, false, null);
            form.FormClosed += (mittente, e) => homePageViewModel.ConcludiFirma(form);
            form.Show();
            return form;
        }
    }
}
