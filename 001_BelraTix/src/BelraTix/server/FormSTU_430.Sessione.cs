using System.Collections.Generic;
using BelraTix.service.Controller;

namespace BelraTix.server
{
    public partial class FormSTU_430
    {
        /// <summary>
        /// Tiene i campi e avvia la sessione: nessun tasto è ancora stato premuto. La STU 430 non
        /// mostra le pagine.
        /// </summary>
        public void InitSign(List<Campo> campi, List<Pagine> pages, string urlSas, bool stepping, bool firmaUnaVolta, string immagineFirmaUrl)
        {
            this.campi = campi;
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
