using System.Collections.Generic;
using System.Windows.Forms;
using BelraTix.service.Controller;

namespace BelraTix.server
{
    public partial class FormSTU_530
    {
        /// <summary>
        /// Finestra di appoggio del controllo di firma, creata una volta sola da initSig e poi riusata.
        /// </summary>
        public static Form Floater;

        public static void initSig()
        {
            Floater = new Form();
        }

        /// <summary>
        /// Tiene campi e pagine e avvia la sessione: nessun tasto è ancora stato premuto.
        /// </summary>
        public void InitSign(List<Campo> campi, List<Pagine> pages, string urlSas, bool stepping, bool firmaUnaVolta, string immagineFirmaUrl)
        {
            this.campi = campi;
            this.pagine = pages;
            OkClicked = false;
            CancelClicked = false;
            completed = false;
            initialized = true;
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
