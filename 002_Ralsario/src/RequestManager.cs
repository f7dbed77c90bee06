/*
 * Turns an incoming RequestData into files under DirDaFirmare for a signing run. Parse decodes the
 * base64 PDFs in order. When there is a PdfValue entry at the same index, it fills the PDF with it
 * through PdfCompositionManager. For each document it writes the PDF, a JSON parameters file for
 * its base name and the JSON session file for the SID. Program later reads these back, going from
 * a signed status file's base name to the SID and then to every base name of the request. Any
 * failure returns null.
 */
using NLog;
using Ralsario.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using Serializer = System.Web.Script.Serialization.JavaScriptSerializer;

namespace Ralsario
{
    public class RequestManager
    {
        private readonly ConfigurationManager Config;
        private readonly Managers.PdfCompositionManager _composer;

        public RequestManager(ConfigurationManager config, Managers.PdfCompositionManager composer)
        {
            Config = config;
            _composer = composer;
        }

        /// <summary>
        /// Pdf must be non-null, as it is enumerated directly; a null or empty PdfValue just skips
        /// composition.
        /// </summary>
        public SignData Parse(RequestData requestData)
        {
            var signData = new SignData();
            var serializer = new Serializer();

            var ParamRequestDataObj = new ParamRequestData()
            {
                SID = requestData.SID,
                UID = requestData.UID,
                IP_CLI = requestData.IP_CLI,
            };

            // Incremented first in the loop, so the first PDF uses index 0 and PdfValue[0].
            int index = -1;
            foreach (var pdf in requestData.Pdf)
            {
                index++;

                byte[] data = null;

                try
                {
                    data = Convert.FromBase64String(pdf);
                }
                catch (Exception ex)
                {
                    Config?.Logger?.Error(ex, "Errore sulla conversione da base64 del file da firmare");
                    // One bad base64 string aborts the whole request; earlier documents are
                    // already written.
                    return null;
                }

                // Example: a random name 'ab12cd34.efg' gives DirDaFirmare\fileToSignab12cd34, to
                // which '.pdf' and Const.parExt are then appended.
                var baseName = Path.Combine(Config.DirDaFirmare, "fileToSign" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
                var pdfName = baseName + ".pdf";
                // With three PDFs and two PdfValue entries, the third fails the index check, logs
                // an error and is written as received.
                if (requestData.PdfValue != null && requestData.PdfValue.Length != 0)
                {
                    if (index >= 0 && index < requestData.PdfValue.Length)
                    {
                        Config?.Logger?.Info($"Document-composition '{pdfName}' in corso...");

                        var stream = _composer.Compose(new MemoryStream(data), requestData.PdfValue[index].Fields);
                        // A null result from Compose keeps the decoded bytes.
                        if (stream != null)
                        {
                            var mstream = new MemoryStream((int)stream.Length);
                            stream.CopyTo(mstream);
                            data = mstream.ToArray();
                            Config?.Logger?.Info($"Document-composition '{pdfName}' completata!");
                        }
                    }
                    else
                    {
                        Config?.Logger?.Error($"Errore su document-composition: mancano dati associati al documento PDF");
                    }
                }

                try
                {
                    signData.PDF_Names.Add(pdfName);
                    File.WriteAllBytes(pdfName, data);
                }
                catch (Exception ex)
                {
                    Config?.Logger?.Error(ex, "Errore sulla scrittura del file da firmare " + pdfName);
                    return null;
                }

                //salvo il nome per i files da firmare
                ParamRequestDataObj.Names.Add(Path.GetFileNameWithoutExtension(baseName));

                // Names keeps the base name without its folder. Program and SenderManager append
                // Const.statusExt or '.pdf' to it in DirFirmati to find the outputs. Program also
                // reads this parameters file by the same name to get the SID.
                var parName = baseName + Const.parExt;
                try
                {
                    signData.PDFDATA_Names.Add(parName);
                    File.WriteAllText(parName, serializer.Serialize(new ParamData()
                    {
                        SID = requestData.SID,
                        IP_CLI = requestData.IP_CLI,
                        UID = requestData.UID,
                    }));
                }
                catch (Exception ex)
                {
                    Config?.Logger?.Error(ex, "Errore sulla scrittura del file parametri associato al file da firmare " + parName);
                    return null;
                }

                //trovo il file che contiene la lista di file da firmare, per una sessione di firma
                var sessionFullName = "";
                try
                {
                    //persiste il file di sessione associato ai files della richiesta in corso
                    sessionFullName = Path.Combine(Config.DirDaFirmare, Const.sessionPrefixName + ParamRequestDataObj.SID + Const.sessionExt);
                    // SID comes from the request, so a session name that resolves outside
                    // DirDaFirmare, such as through '..' segments, is refused.
                    if (!IsInsideFolder(Config.DirDaFirmare, sessionFullName))
                    {
                        Config?.Logger?.Error("Nome del file di sessione non valido: " + sessionFullName);
                        return null;
                    }
                    // Rewritten on each pass with the growing Names list, so after the last
                    // document it lists them all.
                    File.WriteAllText(sessionFullName, serializer.Serialize(ParamRequestDataObj));
                }
                catch (Exception ex)
                {
                    Config?.Logger?.Error(ex, "Errore sulla scrittura del file parametri associato alla sessione " + sessionFullName);
                    return null;
                }
            }

            return signData;
        }

        /// <summary>
        /// Compares absolute paths, ignoring case; an empty folder means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            var root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // Without the trailing separator, root C:\data\in would prefix C:\data\inbox\x and
            // accept a sibling folder.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            var full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
