/*
 * Runs the built service under Mono in a fresh temporary folder. It copies the test output's
 * assemblies there and writes an app config with the working folders, loopback URLs and timings.
 * It also writes an NLog config that sends Info and higher to the console. Both standard output
 * and standard error go into one locked log, which tests search or poll through Attendi. Avvia
 * returns only after the startup message appears. Dispose kills the process and deletes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Ralsario.Tests
{
    /// <summary>
    /// Avvia Ralsario.exe sotto Mono, come lo avvia il README, in una cartella temporanea con un
    /// App.config fatto dal test; cartelle di lavoro e indirizzi sono tutti su questa macchina.
    /// </summary>
    public sealed class Servizio : IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder, so tests don't share files.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ralsario_" + Guid.NewGuid().ToString("N"));
        public readonly string DirDaFirmare;
        public readonly string DirFirmati;
        /// <summary>
        /// Each URL gets its own free port. The signed-documents URL adds the path /firmati/.
        /// </summary>
        public readonly string UrlServer = "http://127.0.0.1:" + PortaLibera() + "/";
        public readonly string UrlServerFirmati = "http://127.0.0.1:" + PortaLibera() + "/firmati/";
        private readonly StringBuilder log = new StringBuilder();
        private Process processo;

        public Servizio()
        {
            // Only Dir is created here; the DaFirmare and Firmati folders are only named.
            DirDaFirmare = Path.Combine(Dir, "DaFirmare");
            DirFirmati = Path.Combine(Dir, "Firmati");
            Directory.CreateDirectory(Dir);
        }

        public string Log
        {
            // Returns a snapshot taken under the lock, because the output handlers append from
            // other threads.
            get { lock (log) { return log.ToString(); } }
        }

        public void Avvia(int intervalloPulizia = 30, int timeoutFirma = 600)
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            // Copies every dll plus the executable. A second Avvia on the same instance would
            // throw, because File.Copy does not overwrite.
            foreach (var f in Directory.GetFiles(bin, "*.dll").Concat(new[] { Path.Combine(bin, "Ralsario.exe") }))
            {
                File.Copy(f, Path.Combine(Dir, Path.GetFileName(f)));
            }

            var impostazioni = new Dictionary<string, object>
            {
                ["DirDaFirmare"] = DirDaFirmare,
                ["DirFirmati"] = DirFirmati,
                ["UrlServer"] = UrlServer,
                ["UrlServerFirma"] = "http://127.0.0.1",
                ["UrlServerFirmati"] = UrlServerFirmati,
                ["ExeBelraTix"] = Path.Combine(Dir, "BelraTix", "BelraTix.exe"),
                ["TimeoutStatusXml"] = 1,
                ["IntervalloPuliziaDir"] = intervalloPulizia,
                ["TimeoutFirma"] = timeoutFirma,
            };
            File.WriteAllText(Path.Combine(Dir, "Ralsario.exe.config"), "<configuration><appSettings>"
                + string.Concat(impostazioni.Select(i => $"<add key=\"{i.Key}\" value=\"{i.Value}\" />"))
                + "</appSettings></configuration>");
            // The layout is just the level and the message, so tests can search the output for
            // plain text.
            File.WriteAllText(Path.Combine(Dir, "NLog.config"), "<nlog><targets><target type=\"Console\" name=\"c\" layout=\"${level} ${message}\" /></targets>"
                + "<rules><logger name=\"*\" minlevel=\"Info\" writeTo=\"c\" /></rules></nlog>");

            processo = new Process
            {
                StartInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "Ralsario.exe") + "\"")
                {
                    WorkingDirectory = Dir,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                },
            };
            // At the end of a stream e.Data is null, which adds an empty line.
            processo.OutputDataReceived += (s, e) => { lock (log) { log.AppendLine(e.Data); } };
            processo.ErrorDataReceived += (s, e) => { lock (log) { log.AppendLine(e.Data); } };
            // The handlers are attached before Start, and reading begins only after the process
            // exists.
            processo.Start();
            processo.BeginOutputReadLine();
            processo.BeginErrorReadLine();
            // Waits up to 30 s for the startup message; otherwise it throws with the full log
            // attached.
            Attendi(() => Log.Contains("Server avviato."), "avvio del servizio");
        }

        /// <summary>
        /// Checks the condition every 100 ms until it holds or the deadline passes. The timeout
        /// message names what was awaited and includes the whole log.
        /// </summary>
        public void Attendi(Func<bool> condizione, string cosa, int secondi = 30)
        {
            var fine = DateTime.Now.AddSeconds(secondi);
            while (!condizione())
            {
                if (DateTime.Now > fine)
                {
                    throw new TimeoutException("Attesa scaduta: " + cosa + Environment.NewLine + Log);
                }
                Thread.Sleep(100);
            }
        }

        public static int PortaLibera()
        {
            // Binding to port 0 lets the system pick an unused loopback port. The listener is
            // stopped before returning, so the port is free for the caller.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var porta = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return porta;
        }

        public void Dispose()
        {
            // Kills the process only if Avvia started it and it is still running, then waits up to
            // 5 s for it to exit.
            if (processo != null && !processo.HasExited)
            {
                processo.Kill();
                processo.WaitForExit(5000);
            }
            try
            {
                // An IOException while deleting is ignored, so Dispose does not throw.
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
