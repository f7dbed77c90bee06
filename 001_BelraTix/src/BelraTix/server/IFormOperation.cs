/*
 * Contract that starts a signing run from Campo and Pagine lists plus settings, then reports
 * status and signed fields.
 */
using System.Collections.Generic;
using BelraTix.service.Controller;


namespace BelraTix.server
{
    public interface IFormOperation
    {
        void InitSign(List<Campo> campi, List<Pagine> pages, string urlSas, bool stepping, bool firmaUnaVolta, string immagineFirmaUrl);
        FirmaInfoStato GetStatus();
        FirmaInfoCampi GetSignedFields();

    }
}
