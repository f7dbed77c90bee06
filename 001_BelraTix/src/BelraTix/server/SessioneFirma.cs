using System.Collections.Generic;
using System.Linq;
using BelraTix.service.Controller;

namespace BelraTix.server
{
    /// <summary>
    /// Conteggi dei campi di una sessione di firma, comuni alle form che implementano IFormOperation.
    /// </summary>
    internal static class SessioneFirma
    {
        /// <summary>
        /// Campo firma: i campi SIG hanno tipo 5, quelli "req" tipo 4 (vedi HomePageViewModel).
        /// </summary>
        private static bool IsCampoFirma(Campo campo)
        {
            return campo.TipoCampo == 5 || campo.TipoCampo == 4;
        }

        private static bool IsFirmato(Campo campo)
        {
            return IsCampoFirma(campo) && !string.IsNullOrEmpty(campo.Valore?.FirmaImgBase64);
        }

        internal static FirmaInfoStato Stato(List<Campo> campi, bool firmaOk, bool firmaAnnullata)
        {
            return new FirmaInfoStato
            {
                NumCampi = campi.Count,
                NumCampiFirma = campi.Count(IsCampoFirma),
                NumCampiFirmati = campi.Count(IsFirmato),
                FirmaOk = firmaOk,
                FirmaAnnullata = firmaAnnullata
            };
        }

        internal static FirmaInfoCampi Campi(List<Campo> campi)
        {
            return new FirmaInfoCampi
            {
                NumCampi = campi.Count,
                NumCampiFirma = campi.Count(IsCampoFirma),
                NumCampiFirmati = campi.Count(IsFirmato),
                Campi = campi
            };
        }
    }
}
