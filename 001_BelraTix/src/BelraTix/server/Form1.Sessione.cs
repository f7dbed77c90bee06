using System;
using System.Collections.Generic;
using BelraTix.service.Controller;

namespace BelraTix.server
{
    public partial class Form1
    {
        /// <summary>
        /// Indice in pagine della pagina mostrata nel browser.
        /// </summary>
        private int paginaCorrente;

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
        private void Concludi(bool ok)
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

        private void MostraPagina(int indice)
        {
            paginaCorrente = indice;
            webBrowser.Navigate(pagine[indice].Url);
            labelPageCount.Text = (indice + 1) + " / " + pagine.Count;
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            Concludi(true);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Concludi(false);
        }

        private void ButtonPrevious_Click(object sender, EventArgs e)
        {
            if (paginaCorrente > 0)
            {
                MostraPagina(paginaCorrente - 1);
            }
        }

        private void ButtonNext_Click(object sender, EventArgs e)
        {
            if (paginaCorrente < pagine.Count - 1)
            {
                MostraPagina(paginaCorrente + 1);
            }
        }

        /// <summary>
        /// Passa al campo che segue quello corrente (dall'ultimo si torna al primo) e ne mostra la
        /// pagina. La firma presa per il campo precedente non vale per il nuovo.
        /// </summary>
        private void ButtonStep_Click(object sender, EventArgs e)
        {
            if (campi.Count == 0)
            {
                return;
            }
            int indice = campi.FindIndex(c => c.Id == currentFieldId);
            Campo campo = campi[(indice + 1) % campi.Count];
            currentFieldId = campo.Id;
            signatureCaptured = false;
            int pagina = pagine.FindIndex(p => p.Pagina == campo.Pagina);
            if (pagina >= 0)
            {
                MostraPagina(pagina);
            }
        }
    }
}
