using Ralsario.Helpers;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Ralsario
{
    /// <summary>
    /// Watches the signed folder and runs ActionNotify once a matching file can be opened.
    /// </summary>
    public class SignedFileManager
    {
        private readonly ConfigurationManager Config;

        /// <summary>
        /// Assigned after construction; when it is null, events are only waited on and ignored.
        /// </summary>
        public Action<string, ConfigurationManager> ActionNotify { get; set; }

        public SignedFileManager(ConfigurationManager config)
        {
            Config = config;
        }

        public void Run(string filter)
        {
            var watcher = new FileSystemWatcher()
            {
                Path = Config.DirFirmati,
                NotifyFilter = NotifyFilters.LastWrite,
                Filter = filter,
                EnableRaisingEvents = true
            };

            watcher.Created += new FileSystemEventHandler(OnFileSignedCreated);
            // Changed is also handled, so one file can raise several notifications, and
            // ActionNotify can run more than once for the same request; Program runs them one at a
            // time, so only the first finds the request's files.
            watcher.Changed += new FileSystemEventHandler(OnFileSignedCreated);
            Config?.Logger?.Info("Controllo file firmati avviato su " + Config.DirFirmati);
        }

        /// <summary>
        /// async void: exceptions outside the try would not reach a caller, so everything is caught
        /// here.
        /// </summary>
        private async void OnFileSignedCreated(object sender, FileSystemEventArgs args)
        {
            try
            {
                var dirName = args.FullPath;
                int attemp = 0;
                // Up to 10 tries with TimeoutStatusXml seconds between them; with 2 s that blocks
                // the event thread for up to 20 s.
                for (attemp = 0; attemp < 10; attemp++)
                {
                    if (FileHelper.IsFileReady(dirName))
                    {
                        break;
                    }
                    //sleep fermo il thread
                    System.Threading.Thread.Sleep(Config.TimeoutStatusXml * 1000);
                }

                //errore file in uso
                if (attemp >= 10)
                {
                    Config?.Logger?.Error("Errore file " + dirName + ": il file è in uso.");
                    return;
                }

                // The notify task is not awaited, so the watcher thread is freed; its own errors
                // are logged inside.
                var task = Task.Run(() =>
                {
                    try
                    {
                        ActionNotify?.Invoke(args.FullPath, Config);
                    }
                    catch (Exception ex)
                    {
                        Config?.Logger?.Error(ex, "Si è verificato un errore sull'azione di notifica della modifica del file " + args.FullPath);
                    }
                });
            }
            catch (Exception ex)
            {
                Config?.Logger?.Error(ex, "Si è verificato un errore sulla lettura dell'aggiunta/modifica del file " + args.FullPath);
            }
        }
    }
}
