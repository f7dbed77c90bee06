using System;
using System.IO;
using NLog;
using AppSettings = System.Configuration.ConfigurationManager;

namespace Ralsario
{
    /// <summary>
    /// Impostazioni del servizio, lette dagli appSettings dell'App.config dell'eseguibile.
    /// Le cartelle relative sono prese dalla cartella dell'eseguibile e create se mancano.
    /// </summary>
    public class ConfigurationManager
    {
        public ILogger Logger { get; }

        public string DirDaFirmare { get; set; }

        public string DirFirmati { get; set; }

        public string UrlServer { get; set; }

        public string UrlServerFirma { get; set; }

        public string UrlServerFirmati { get; set; }

        public string ExeBelraTix { get; set; }

        /// <summary>
        /// Secondi di attesa tra due tentativi di lettura del file di stato.
        /// </summary>
        public int TimeoutStatusXml { get; set; }

        /// <summary>
        /// Secondi tra due pulizie delle cartelle di lavoro.
        /// </summary>
        public int IntervalloPuliziaDir { get; set; }

        /// <summary>
        /// Secondi dopo i quali un file non firmato viene rimosso.
        /// </summary>
        public int TimeoutFirma { get; set; }

        public ConfigurationManager(ILogger logger)
        {
            Logger = logger;
            DirDaFirmare = Cartella("DirDaFirmare");
            DirFirmati = Cartella("DirFirmati");
            UrlServer = AppSettings.AppSettings["UrlServer"];
            UrlServerFirma = AppSettings.AppSettings["UrlServerFirma"];
            UrlServerFirmati = AppSettings.AppSettings["UrlServerFirmati"];
            ExeBelraTix = Percorso(AppSettings.AppSettings["ExeBelraTix"]);
            TimeoutStatusXml = Intero("TimeoutStatusXml");
            IntervalloPuliziaDir = Intero("IntervalloPuliziaDir");
            TimeoutFirma = Intero("TimeoutFirma");
        }

        private static string Percorso(string valore)
        {
            return string.IsNullOrEmpty(valore) ? valore : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, valore);
        }

        private static string Cartella(string chiave)
        {
            var dir = Percorso(AppSettings.AppSettings[chiave]);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }

        private static int Intero(string chiave)
        {
            int.TryParse(AppSettings.AppSettings[chiave], out int valore);
            return valore;
        }
    }
}
