/*
 * Handles the body of a signing request in a fixed order: licence check, JSON parsing into
 * RequestData, conversion by the RequestManager, and finally a run of the SignProcessManager. Any
 * failed step logs an error and ends the request, and the caller gets nothing back either way.
 */
using System;
using BelraTix.service.Core.MVC;
using Ralsario.Models;
using Serializer = System.Web.Script.Serialization.JavaScriptSerializer;

namespace Ralsario.Controllers
{
    /// <summary>
    /// Riceve una richiesta di firma: con licenza valida salva i PDF e avvia il client di firma.
    /// </summary>
    public class FirmaController : ControllerEntity
    {
        private readonly ConfigurationManager Config;
        private readonly LicenseManager Licenza;
        private readonly RequestManager Richieste;
        private readonly SignProcessManager Firma;

        public FirmaController(ConfigurationManager config, LicenseManager licenza, RequestManager richieste, SignProcessManager firma)
        {
            Config = config;
            Licenza = licenza;
            Richieste = richieste;
            Firma = firma;
        }

        public override void Execute(string body)
        {
            // The licence is checked before the body is even parsed, so an invalid licence refuses
            // every request whatever it contains.
            if (!Licenza.IsValid)
            {
                Config?.Logger?.Error("Licenza non valida: richiesta di firma rifiutata");
                return;
            }

            RequestData requestData = null;
            try
            {
                // The limit is raised to 10485760 characters (10 × 1024 × 1024). A longer body
                // makes Deserialize throw, which the catch below logs as an invalid request.
                requestData = new Serializer() { MaxJsonLength = 10485760 }.Deserialize<RequestData>(body);
            }
            catch (Exception ex)
            {
                Config?.Logger?.Error(ex, "Richiesta di firma non valida");
                return;
            }

            // The null-conditional also covers a body that deserializes to null, not only a
            // request without Pdf.
            if (requestData?.Pdf == null)
            {
                Config?.Logger?.Error("Richiesta di firma non valida: nessun documento");
                return;
            }

            var signData = Richieste.Parse(requestData);
            // Parse reports failure by returning null. SID is used here only to name the session
            // in the log.
            if (signData == null)
            {
                Config?.Logger?.Error("Errore sul salvataggio dei file da firmare della sessione " + requestData.SID);
                return;
            }

            Firma.Run(signData);
        }
    }
}
