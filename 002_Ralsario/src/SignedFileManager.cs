using Ralsario.Helpers;
using System;
using System.Collections.Generic;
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

        /// <summary>
        /// Last write time already notified for each watched file, so that the several events of
        /// one write run ActionNotify once.
        /// </summary>
        private readonly Dictionary<string, DateTime> Notificati = new Dictionary<string, DateTime>();

        public SignedFileManager(ConfigurationManager config)
        {
            Config = config;
        }

        public void Run(string filter)
        {
            var watcher = new FileSystemWatcher()
            {
                Path = Config.DirFirmati,
                NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName,
                Filter = filter,
                EnableRaisingEvents = true
            };

            watcher.Created += new FileSystemEventHandler(OnFileSignedCreated);
            // Changed is also handled, so one file raises several events; each write of a file is
            // notified once, and a removed file leaves the list of notified writes.
            watcher.Changed += new FileSystemEventHandler(OnFileSignedCreated);
            watcher.Deleted += new FileSystemEventHandler(OnFileSignedDeleted);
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
                var filePath = args.FullPath;
                int attemp = 0;
                // Up to 10 tries with TimeoutStatusXml seconds between them; with 2 s that blocks
                // the event thread for up to 20 s.
                for (attemp = 0; attemp < 10; attemp++)
                {
                    if (FileHelper.IsFileReady(filePath))
                    {
                        break;
                    }
                    //sleep fermo il thread
                    System.Threading.Thread.Sleep(Config.TimeoutStatusXml * 1000);
                }

                //errore file in uso
                if (attemp >= 10)
                {
                    Config?.Logger?.Error("Errore file " + filePath + ": il file è in uso.");
                    return;
                }

                // The first event to find this write of the file ready notifies it; the others
                // of the same write stop here.
                lock (Notificati)
                {
                    var scrittura = File.GetLastWriteTimeUtc(filePath);
                    if (Notificati.TryGetValue(filePath, out DateTime notificata) && notificata == scrittura)
                    {
                        return;
                    }
                    Notificati[filePath] = scrittura;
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

        private void OnFileSignedDeleted(object sender, FileSystemEventArgs args)
        {
            lock (Notificati)
            {
                Notificati.Remove(args.FullPath);
            }
        }
    }
}
