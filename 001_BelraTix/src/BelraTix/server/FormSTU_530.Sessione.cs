using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Florentis;
using BelraTix.service.Controller;
using BelraTix.service.Form;
using BelraTix.ViewModel;
using ZalmeBex.Wacom;

namespace BelraTix.server
{
    public partial class FormSTU_530
    {
        /// <summary>
        /// Finestra di appoggio del controllo di firma, creata una volta sola da initSig e poi riusata.
        /// </summary>
        public static Form Floater;

        /// <summary>
        /// Controlli della tavoletta che stanno in Floater: le schermate (wizard) e l'acquisizione della firma.
        /// </summary>
        private static AxWizCtl wizCtl;
        private static SigCtl sigCtl;

        /// <summary>
        /// La sessione prende dal servizio i parametri della firma; chiusa, la pagina principale ne conclude la firma.
        /// </summary>
        public FormSTU_530(SignService signService, HomePageViewModel homePageViewModel)
        {
            this.signService = signService;
            this.homePageViewModel = homePageViewModel;
        }

        public static void initSig()
        {
            Floater = new Form();
            wizCtl = new AxWizCtl();
            sigCtl = new SigCtl();
        }

        /// <summary>
        /// Tiene campi e pagine e avvia la sessione: nessun tasto è ancora stato premuto. La tavoletta
        /// mostra la prima pagina dall'alto; il codice non dà l'altezza del suo schermo, quindi la banda
        /// visibile è la pagina intera.
        /// </summary>
        public void InitSign(List<Campo> campi, List<Pagine> pages, string urlSas, bool stepping, bool firmaUnaVolta, string immagineFirmaUrl)
        {
            this.campi = campi;
            this.pagine = pages;
            OkClicked = false;
            CancelClicked = false;
            completed = false;
            initialized = true;

            List<TabletPage> pagineTavoletta = pages.Select(PaginaTavoletta).ToList();
            WizardParams parametri = new WizardParams
            {
                Ok = ConfermaCampi,
                Cancel = () =>
                {
                    Concludi(false);
                    return true;
                },
                // Nulla nel codice cripta i dati biometrici: della firma si tiene solo l'immagine.
                Encrypt = datiBiometrici => null,
                SignInk = signService.SignColor,
                SignWidth = signService.SignWidth,
                Who = signService.SignWho,
                Why = signService.SignWhy,
                UseBiometric = signService.UseBiometricData,
                OneSign = firmaUnaVolta,
                SequenceSign = stepping
            };
            STU_530Helper.Avvia(wizCtl, sigCtl, homePageViewModel, pagineTavoletta, campi.Select(CampoTavoletta).ToList(), pagineTavoletta.First().Height, parametri);
        }

        /// <summary>
        /// Ok sulla tavoletta: immagine e dati di ogni campo firmato vanno nel Valore del suo Campo, poi
        /// la sessione si chiude.
        /// </summary>
        private bool ConfermaCampi(IEnumerable<TabletField> campiTavoletta)
        {
            foreach (TabletField campoTavoletta in campiTavoletta.Where(c => c.SignImageBase64 != null))
            {
                Campo campo = campi.First(c => c.Id == campoTavoletta.Id);
                campo.Valore = campo.Valore ?? new ValoreCampo();
                campo.Valore.FirmaImgBase64 = campoTavoletta.SignImageBase64;
                campo.Valore.FirmaData = campoTavoletta.SignData;
            }
            Concludi(true);
            return true;
        }

        /// <summary>
        /// La pagina come la legge la tavoletta: l'immagine è il file salvato da VaiSuTavoletta_STU_5
        /// (Url), non ridimensionata, copiata in memoria perché la sessione seguente riscrive il file.
        /// </summary>
        private static TabletPage PaginaTavoletta(Pagine pagina)
        {
            Image immagine;
            using (Image file = Image.FromFile(pagina.Url))
            {
                immagine = new Bitmap(file);
            }
            return new TabletPage
            {
                Page = pagina.Pagina,
                ImageUrl = pagina.Url,
                Image = immagine,
                ImageResized = immagine,
                Width = pagina.W,
                Height = pagina.H
            };
        }

        /// <summary>
        /// Il campo come lo legge la tavoletta. Y del campo parte dal fondo della pagina, quella della
        /// tavoletta dall'alto dell'immagine: il bordo alto è YAppoggio (altezza della pagina meno quella
        /// del campo) meno Y.
        /// </summary>
        private static TabletField CampoTavoletta(Campo campo)
        {
            return new TabletField
            {
                Id = campo.Id,
                Page = campo.Pagina,
                Boundary = new Rectangle((int)campo.X, campo.YAppoggio - (int)campo.Y, (int)campo.W, (int)campo.H),
                Required = campo.Obbligatorio,
                Type = TipoTavoletta(campo.TipoCampo)
            };
        }

        /// <summary>
        /// Tipo della tavoletta (0 firma, 1 testo, 2 casella, 3 immagine) dal tipo di BelraTix (5 e 4
        /// firma, 1 testo, 2 data, 0 casella, 3 nota); la data è un testo, la nota un'immagine.
        /// </summary>
        private static int TipoTavoletta(int tipoCampo)
        {
            switch (tipoCampo)
            {
                case 5:
                case 4:
                    return 0;
                case 2:
                    return 1;
                case 0:
                    return 2;
                default:
                    return tipoCampo;
            }
        }

        public FirmaInfoStato GetStatus()
        {
            return SessioneFirma.Stato(campi, OkClicked, CancelClicked);
        }

        public FirmaInfoCampi GetSignedFields()
        {
            return SessioneFirma.Campi(campi);
        }

        /// <summary>
        /// Ok (true) o Annulla (false): segna il tasto premuto e chiude la sessione una sola volta.
        /// </summary>
        internal void Concludi(bool ok)
        {
            if (completed)
            {
                return;
            }
            completed = true;
            OkClicked = ok;
            CancelClicked = !ok;
            Close();
        }
    }
}
