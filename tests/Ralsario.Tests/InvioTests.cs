/*
 * Tests how signed documents are delivered and how old requests are cleaned up. Each test first
 * lays out request files in the working folders, as the service and the signing client would. It
 * then checks what gets POSTed to a Ricevitore and which files disappear. Richiesta writes the
 * files and returns their paths, so a test can wait for every path to vanish. One test drives the
 * whole service process through Servizio. Another calls SenderManager directly with an in-process
 * configuration. The last one counts cleanup passes in the service log.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using Ralsario.Models;
using Xunit;

namespace Ralsario.Tests
{
    public class InvioTests
    {
        /// <summary>
        /// Lascia nelle cartelle i file di una richiesta come li lasciano Ralsario e il client di
        /// firma: per ogni documento .pdf e .par da firmare, poi .pdf firmato e infine .status.xml.
        /// </summary>
        private static string[] Richiesta(string daFirmare, string firmati, string sid, bool conStato = true, params string[] nomi)
        {
            var serializer = new JavaScriptSerializer();
            // The session records every name in the order given, and each name is also the base
            // name of its .pdf and parameter file.
            var sessione = new ParamRequestData { SID = sid, IP_CLI = "127.0.0.1", UID = "utente" };
            foreach (var nome in nomi)
            {
                File.WriteAllText(Path.Combine(daFirmare, nome + ".pdf"), "da firmare " + nome);
                // Each parameter file holds only the SID, serialized as JSON.
                File.WriteAllText(Path.Combine(daFirmare, nome + Const.parExt), serializer.Serialize(new ParamData { SID = sid }));
                sessione.Names.Add(nome);
            }
            // The session file is written after the loop, so its Names list already holds every
            // document when it appears. Its name is the session prefix, then the SID, then the
            // session extension.
            File.WriteAllText(Path.Combine(daFirmare, Const.sessionPrefixName + sid + Const.sessionExt), serializer.Serialize(sessione));
            // When firmati is null, no signed files are written. When conStato is false, writing
            // the status files is left to the caller.
            foreach (var nome in firmati == null ? new string[0] : nomi)
            {
                File.WriteAllText(Path.Combine(firmati, nome + ".pdf"), "firmato " + nome);
                if (conStato)
                {
                    File.WriteAllText(Path.Combine(firmati, nome + Const.statusExt), "<stato>" + nome + "</stato>");
                }
            }
            // Paths come from listing the folders, so they include any file already there. When
            // both folders are the same directory, each path appears twice.
            return Directory.GetFiles(daFirmare).Concat(firmati == null ? new string[0] : Directory.GetFiles(firmati)).ToArray();
        }

        /// <summary>
        /// Encodes the text as UTF-8 and then as Base64, the form the tests expect in the PDF and
        /// PDFDATA fields.
        /// </summary>
        private static string B64(string testo)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(testo));
        }

        [Fact]
        public void FileFirmatiInviatiUnaVoltaERimossi()
        {
            using (var servizio = new Servizio())
            using (var ricevitore = new Ricevitore(servizio.UrlServerFirmati))
            {
                servizio.Avvia();
                // conStato is false, so the status files are not written here; the loop below
                // writes them one at a time.
                var files = Richiesta(servizio.DirDaFirmare, servizio.DirFirmati, "s1", false, "fileToSignA", "fileToSignB");
                // Il client di firma scrive il file di stato di ogni documento appena lo ha firmato.
                foreach (var nome in new[] { "fileToSignA", "fileToSignB" })
                {
                    File.WriteAllText(Path.Combine(servizio.DirFirmati, nome + Const.statusExt), "<stato>" + nome + "</stato>");
                    // Leaves a 1.5 s gap between the two status files, so they arrive as separate
                    // events.
                    System.Threading.Thread.Sleep(1500);
                }

                // The returned paths exclude the status files, so this waits for at least one POST
                // plus the removal of every document, parameter, session and signed file.
                servizio.Attendi(() => ricevitore.Corpi.Count > 0 && !files.Any(File.Exists), "invio e rimozione");
                // The extra 2 s gives any further POST time to arrive, so Single() below fails if
                // more than one notification was sent.
                System.Threading.Thread.Sleep(2000);
                var inviato = new JavaScriptSerializer().Deserialize<SignedData>(ricevitore.Corpi.Single());
                Assert.Equal(0, inviato.esito);
                Assert.Equal("s1", inviato.SID);
                // Signed files and status files are expected in the order the names were given: A,
                // then B.
                Assert.Equal(new[] { B64("firmato fileToSignA"), B64("firmato fileToSignB") }, inviato.PDF);
                Assert.Equal(new[] { B64("<stato>fileToSignA</stato>"), B64("<stato>fileToSignB</stato>") }, inviato.PDFDATA);
                // Gli altri eventi di uno stesso file di stato non ripetono la notifica.
                Assert.DoesNotContain("non trovati", servizio.Log);
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task StatoMancanteInviaEsitoErroreSenzaFile()
        {
            var dir = Path.Combine(Path.GetTempPath(), "invio_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // No service process runs here; the configuration is built in-process and points at a
            // receiver on a free loopback port.
            var url = "http://127.0.0.1:" + Servizio.PortaLibera() + "/";
            var config = new ConfigurationManager(NLog.LogManager.GetCurrentClassLogger()) { DirFirmati = dir, UrlServerFirmati = url };
            try
            {
                using (var ricevitore = new Ricevitore(url))
                {
                    // The same directory serves as both the to-sign and the signed folder. Its
                    // status file is deleted on the next line to leave one document without a
                    // status.
                    Richiesta(dir, dir, "s2", true, "fileToSignA");
                    File.Delete(Path.Combine(dir, "fileToSignA" + Const.statusExt));
                    var richiesta = new ParamRequestData { SID = "s2", Names = { "fileToSignA" } };

                    // Send reports false, yet it still POSTs a body with esito 1 and with PDF and
                    // PDFDATA left null.
                    Assert.False(await new SenderManager(config).Send(richiesta));
                    var inviato = new JavaScriptSerializer().Deserialize<SignedData>(ricevitore.Corpi.Single());
                    Assert.Equal(1, inviato.esito);
                    Assert.Null(inviato.PDF);
                    Assert.Null(inviato.PDFDATA);
                }

                // The first receiver is already disposed, so this one can take the same URL; it
                // answers 500, and Send must then return false.
                using (new Ricevitore(url, 500))
                {
                    Assert.False(await new SenderManager(config).Send(new SignedData { SID = "s3" }));
                }
            }
            finally
            {
                // The finally block removes the folder even when an assertion fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PuliziaRimuoveLaRichiestaScadutaELasciaLaNuova()
        {
            using (var servizio = new Servizio())
            {
                // A cleanup interval of 1 and a signing timeout of 4 are written to the service
                // configuration, so the first request expires quickly.
                servizio.Avvia(intervalloPulizia: 1, timeoutFirma: 4);
                // With no signed folder, only the to-sign files and the session file are created.
                var scaduta = Richiesta(servizio.DirDaFirmare, null, "vecchia", false, "fileToSignV1", "fileToSignV2");
                servizio.Attendi(() => !scaduta.Any(File.Exists), "pulizia della richiesta scaduta");

                var nuova = Richiesta(servizio.DirDaFirmare, null, "nuova", false, "fileToSignN");
                // Takes the pass count before waiting, so that two passes happen after the new
                // request is written and its files must survive both.
                var passate = Passate(servizio);
                servizio.Attendi(() => Passate(servizio) >= passate + 2, "due pulizie");
                Assert.All(nuova, f => Assert.True(File.Exists(f), f));
            }
        }

        private static int Passate(Servizio servizio)
        {
            // Each console log line is checked for the cleanup start marker, so the count equals
            // the number of passes started.
            return servizio.Log.Split('\n').Count(l => l.Contains("inizio Clean Directory"));
        }
    }
}
