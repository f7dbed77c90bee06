/*
 * Tests how signing requests are received and handed on, using a per-test temporary folder as the
 * to-sign folder. Parse runs RequestManager directly to check the files it writes and the input it
 * refuses. Other tests start the full service to check that requests from another origin or
 * without a licence are refused. One test checks that stopping HttpListenerServer frees its port.
 * Another checks that SignProcessManager passes paths with spaces to the client intact. xUnit
 * creates a new instance for each test, so every test gets a fresh folder, which Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Web.Script.Serialization;
using Ralsario.Managers;
using Ralsario.Models;
using Xunit;

namespace Ralsario.Tests
{
    public class RichiestaTests : IDisposable
    {
        /// <summary>
        /// A tiny PDF, just a header and an end-of-file marker, encoded as ASCII and then Base64,
        /// serves as valid document content.
        /// </summary>
        private static readonly string Pdf64 = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n"));
        private readonly string dir = Path.Combine(Path.GetTempPath(), "richiesta_" + Guid.NewGuid().ToString("N"));
        private readonly ConfigurationManager config;

        public RichiestaTests()
        {
            Directory.CreateDirectory(dir);
            config = new ConfigurationManager(NLog.LogManager.GetCurrentClassLogger()) { DirDaFirmare = dir };
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Builds a new RequestManager on each call. It returns SignData, or null when the request
        /// is refused.
        /// </summary>
        private SignData Parse(string sid, params string[] pdf)
        {
            var logger = NLog.LogManager.GetCurrentClassLogger();
            return new RequestManager(config, new PdfCompositionManager(logger)).Parse(new RequestData { SID = sid, IP_CLI = "127.0.0.1", UID = "utente", Pdf = pdf });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async System.Threading.Tasks.Task RichiestaSenzaLicenzaRifiutata(bool licenzaNonDecriptabile)
        {
            using (var servizio = new Servizio())
            {
                if (licenzaNonDecriptabile)
                {
                    // Base64 di 64 byte che non sono una licenza criptata.
                    var licenze = Directory.CreateDirectory(Path.Combine(servizio.Dir, "BelraTix", "Licenze")).FullName;
                    // The bytes 0 through 63, in order.
                    var bytes = Enumerable.Range(0, 64).Select(i => (byte)i).ToArray();
                    File.WriteAllText(Path.Combine(licenze, "Licenza.xml"), "<Licenza>" + Convert.ToBase64String(bytes) + "</Licenza>");
                }
                servizio.Avvia();
                var corpo = new JavaScriptSerializer().Serialize(new RequestData { SID = "s1", IP_CLI = "127.0.0.1", UID = "u", Pdf = new[] { Pdf64, Pdf64 } });
                using (var client = new HttpClient())
                {
                    // La pagina di un altro sito non arriva all'azione della richiesta.
                    var altraOrigine = new HttpRequestMessage(HttpMethod.Post, servizio.UrlServer) { Content = new StringContent(corpo) };
                    // A request carrying a foreign Origin header must get 403 Forbidden.
                    altraOrigine.Headers.Add("Origin", "http://altro.example");
                    Assert.Equal(System.Net.HttpStatusCode.Forbidden, (await client.SendAsync(altraOrigine)).StatusCode);
                    // Without an Origin header the POST itself succeeds; the licence refusal shows
                    // up afterwards only in the log, and no file reaches the to-sign folder.
                    Assert.True((await client.PostAsync(servizio.UrlServer, new StringContent(corpo))).IsSuccessStatusCode);
                }

                servizio.Attendi(() => servizio.Log.Contains("richiesta di firma rifiutata"), "rifiuto per licenza");
                Assert.Empty(Directory.GetFiles(servizio.DirDaFirmare));
            }
        }

        [Fact]
        public void StopChiudeIlServerELiberaLaPorta()
        {
            config.UrlServer = "http://127.0.0.1:" + Servizio.PortaLibera() + "/";
            var server = new HttpListenerServer(config);
            server.Run();
            // If Stop did not release the prefix, starting a new listener on the same URL would
            // throw and fail the test.
            server.Stop();
            using (var listener = new System.Net.HttpListener())
            {
                listener.Prefixes.Add(config.UrlServer);
                listener.Start();
            }
        }

        [Fact]
        public void ParseScriveDocumentiParametriESessione()
        {
            var data = Parse("abc", Pdf64, Pdf64);

            Assert.Equal(2, data.PDF_Names.Count);
            Assert.All(data.PDF_Names, f => Assert.Equal(Convert.FromBase64String(Pdf64), File.ReadAllBytes(f)));
            // One parameter file per document.
            Assert.Equal(2, Directory.GetFiles(dir, "*.par").Length);
            // For SID "abc" the session file is named session_abc.sid.
            var sessione = new JavaScriptSerializer().Deserialize<ParamRequestData>(File.ReadAllText(Path.Combine(dir, "session_abc.sid")));
            // The session lists each document's file name without extension, in the same order as
            // PDF_Names.
            Assert.Equal(data.PDF_Names.Select(Path.GetFileNameWithoutExtension), sessione.Names);
            Assert.Equal("abc", new JavaScriptSerializer().Deserialize<ParamData>(File.ReadAllText(data.PDFDATA_Names[1])).SID);
        }

        [Fact]
        public void ParseRifiutaBase64ESessioneFuoriCartella()
        {
            // Input that is not valid Base64 makes Parse return null.
            Assert.Null(Parse("abc", "non base64!"));
            var fuori = Path.Combine(Path.GetDirectoryName(dir), Path.GetFileName(dir) + "fuori.sid");
            // Worked example: the session path is dir/session_x/../../<dirname>fuori.sid, which
            // resolves to the sibling file fuori. Creating session_x makes that path reachable, so
            // only Parse's refusal keeps the file from being written.
            Directory.CreateDirectory(Path.Combine(dir, "session_x"));
            Assert.Null(Parse(Path.Combine("x", "..", "..", Path.GetFileName(dir) + "fuori"), Pdf64));
            Assert.False(File.Exists(fuori));
        }

        [Fact]
        public void RunAvviaIlClientConIPercorsiTraVirgolette()
        {
            var argomenti = Path.Combine(dir, "argomenti.txt");
            config.ExeBelraTix = Path.Combine(dir, "client.sh");
            // The script writes each argument on its own line to a .tmp file and then renames it,
            // so the test never reads a half-written file.
            File.WriteAllText(config.ExeBelraTix, "#!/bin/sh\nfor a in \"$@\"; do echo \"$a\"; done > \"" + argomenti + ".tmp\"; mv \"" + argomenti + ".tmp\" \"" + argomenti + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + config.ExeBelraTix + "\"").WaitForExit();
            var manager = new SignProcessManager(config);

            Assert.False(manager.Run(null));
            // An empty request is accepted but must not start the script. After 500 ms there is
            // still no argument file, even though a run with no arguments would create an empty
            // one.
            Assert.True(manager.Run(new SignData()));
            Thread.Sleep(500);
            Assert.False(File.Exists(argomenti));

            // One path contains a space and must still reach the script as a single argument.
            var nomi = new[] { Path.Combine(dir, "con spazio.pdf"), Path.Combine(dir, "b.pdf") };
            var data = new SignData();
            data.PDF_Names.AddRange(nomi);
            Assert.True(manager.Run(data));
            // Polls every 100 ms, for up to about 10 s, until the script has written the file.
            for (int i = 0; i < 100 && !File.Exists(argomenti); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(nomi, File.ReadAllLines(argomenti));
        }
    }
}
