/*
 * Builds and posts the reply for a request whose documents are all signed. The first Send walks
 * ParamRequestData.Names and reads each base name's status file and signed PDF from DirFirmati. It
 * places their base64 text at the same index in the PDFDATA and PDF arrays of a SignedData. The
 * second Send serializes that object and posts it as JSON to UrlServerFirmati. Program creates one
 * instance per completed request and removes the request files after the send.
 */
using NLog;
using Ralsario.Helpers;
using Ralsario.Models;
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace Ralsario
{
    using Serializer = JavaScriptSerializer;

    public class SenderManager
    {
        private readonly ConfigurationManager Config;

        public SenderManager(ConfigurationManager config)
        {
            Config = config;
        }

        /// <summary>
        /// Arrays are sized to Names.Count, so entry k always belongs to Names[k].
        /// </summary>
        public async Task<bool> Send(ParamRequestData requestData)
        {
            //preparazione file firmati per ogni richiesta
            var signedData = new SignedData()
            {
                SID = requestData.SID,
                IP_CLI = requestData.IP_CLI,
                UID = requestData.UID,
                PDF = new string[requestData.Names.Count],
                PDFDATA = new string[requestData.Names.Count],
            };

            bool error = false;
            for (int k = 0; k < requestData.Names.Count; k++)
            {
                string base64Pdf = null;
                string base64PdfData = null;
                string baseName = requestData.Names[k];
                string statusPath = Path.Combine(Config.DirFirmati, baseName + Const.statusExt);

                // A missing status file marks the error, but the loop goes on with the next name.
                if (!File.Exists(statusPath))
                {
                    error = true;
                    continue;
                }

                try
                {
                    //base64 del file di stato che contiene il token di sign.exe.
                    base64PdfData = Convert.ToBase64String(File.ReadAllBytes(statusPath));
                }
                catch (Exception ex)
                {
                    Config?.Logger.Error(ex, "Errore su lettura e conversione base64 del file status.xml " + statusPath);
                    error = true;
                    // A read failure stops the loop; later documents are not read.
                    break;
                }

                var pdfSignedName = Path.Combine(Config.DirFirmati, baseName + ".pdf");
                // A missing signed PDF is only logged at info level and does not set the error
                // flag.
                try
                {
                    //base64 del file firmato da inviare
                    if (!File.Exists(pdfSignedName))
                    {
                        Config?.Logger.Info("File Firmato " + pdfSignedName + " non trovato");
                        base64PdfData = null;
                    }
                    else
                    {
                        base64Pdf = Convert.ToBase64String(File.ReadAllBytes(pdfSignedName));
                    }
                }
                catch (Exception ex)
                {
                    Config?.Logger.Error(ex, "Errore su lettura e conversione base64 del file firmato " + pdfSignedName);
                    error = true;
                    break;
                }

                Config?.Logger.Info("Preparazione File Firmato " + pdfSignedName + " da inviare");

                //compongo le coppie di base64 da inviare per ogni file
                signedData.PDF[k] = base64Pdf;
                signedData.PDFDATA[k] = base64PdfData;
            }

            // Any error turns the reply into esito 1 with descrErrore 'Errore' and drops both
            // arrays, so no file is sent, not even those read successfully.
            if (error)
            {
                signedData.esito = error ? 1 : 0;
                signedData.descrErrore = error ? "Errore" : null;
                signedData.PDF = null;
                signedData.PDFDATA = null;
            }

            return !await Send(signedData);
        }

        /// <summary>
        /// Returns true only when the POST gets a success status; failures are logged, not thrown.
        /// </summary>
        public async Task<bool> Send(SignedData signedData)
        {
            // MaxJsonLength is counted in characters; a larger reply makes Serialize throw
            // InvalidOperationException, which is caught below, so the method returns false.
            var serializer = new Serializer() { MaxJsonLength = 10485760 };
            try
            {
                // A new HttpClient is created and disposed for each send.
                using (var client = new HttpClient())
                {
                    var content = new StringContent(serializer.Serialize(signedData), Encoding.UTF8, "application/json");
                    var response = await client.PostAsync(Config.UrlServerFirmati, content);

                    if (!response.IsSuccessStatusCode)
                    {
                        Config?.Logger?.Error("Errore su invio file firmato: " + response.ToString());
                        return false;
                    }

                    Config?.Logger?.Info("Inviata risposta: " + (signedData.esito == 0 ? "file firmati OK" : "errore"));

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Serialization and network exceptions end here, and the method returns false.
                Config?.Logger?.Error(ex, "Errore su invio file firmato all'url '" + Config.UrlServerFirmati + "'");
            }

            return false;
        }
    }
}
