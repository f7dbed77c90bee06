/*
 * On a timer, looks through the to-sign and signed work folders and hands the base name of any
 * document that has outlived its time limit to the caller's ActionClean, which does the actual
 * removal. Run starts the timer with a period of IntervalloPuliziaDir seconds, and Stop disposes
 * it. Each tick makes three passes in order: one over session files, one over the to-sign folder
 * and one over the signed folder. Every pass runs its base names through IsTimeout and then
 * CleanFile. The _cleaning flag keeps a tick from starting a new pass while another is still
 * running.
 */
using System;
using System.IO;
using System.Linq;
using System.Timers;
using Ralsario.Extensions;
using Ralsario.Helpers;
using Ralsario.Models;

namespace Ralsario
{
    public class DirectoryCleanerManager
    {
        /// <summary>
        /// In the later passes, Distinct merges "X.pdf" and "X.par" into one base name, "X", so
        /// each base is checked and cleaned once.
        /// </summary>
        private readonly string[] fileTypeList = { "*.pdf", "*.par" };
        private readonly string[] fileSessionList = { "*.sid" };

        private ConfigurationManager Config;

        public DirectoryCleanerManager(ConfigurationManager config)
        {
            this.Config = config;
        }

        /// <summary>
        /// Receives the base name and the configuration, and is called only from CleanFile. If it
        /// is never set, the passes still run and log, but nothing is removed.
        /// </summary>
        public Action<string, ConfigurationManager> ActionClean { get; set; }

        private System.Timers.Timer timer;

        public void Run()
        {
            if (Config == null)
            {
                return;
            }

            timer = new System.Timers.Timer();
            timer.Elapsed += new ElapsedEventHandler(OnDirectoryClear);
            // The interval is converted from seconds to milliseconds, for example 30 becomes
            // 30000.
            timer.Interval = Config.IntervalloPuliziaDir * 1000;
            timer.Enabled = true;
        }

        public void Stop()
        {
            this.timer?.Dispose();
            this.timer = null;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on pool threads, so a pass longer than the interval
        /// could overlap the next tick. The next tick sees this flag and returns.
        /// </summary>
        private bool _cleaning;

        private void OnDirectoryClear(object sender, ElapsedEventArgs arg)
        {
            if (this._cleaning)
            {
                return;
            }

            _cleaning = true;

            // Catching here makes sure _cleaning is reset after a failed pass, so later ticks
            // still run.
            try
            {
                this.CleanDirectory();
            }
            catch (Exception ex)
            {
                Config.Logger?.Error(ex, "Errore su pulizia directory di lavoro");
            }

            _cleaning = false;
        }

        public void CleanDirectory()
        {
            Config?.Logger?.Info("inizio Clean Directory...");

            // Session pass: for each name in the request read from a .sid file, the name is marked
            // for cleaning if its to-sign pdf is missing or too old, or if its signed pdf exists
            // and is too old. Only the last marked name is kept, so with Names {A, B} both
            // expired, only B is cleaned here. A can still be caught by the later passes.
            var files = Config.DirDaFirmare.GetFiles(this.fileSessionList, SearchOption.TopDirectoryOnly).Distinct()
                .OrderBy(f => f);
            foreach (var sessionFile in files)
            {
                var paramReq = FilesHelper.ReadParamRequest(sessionFile);
                if (paramReq != null)
                {
                    string cleanItem = null;
                    foreach (var name in paramReq.Names)
                    {
                        var fileDasignare = System.IO.Path.Combine(Config.DirDaFirmare, name + ".pdf");
                        if (this.IsTimeout(fileDasignare))
                        {
                            cleanItem = name;
                        }

                        var fileAfterSignature = System.IO.Path.Combine(Config.DirFirmati, name + ".pdf");
                        if (this.IsTimeout(fileAfterSignature,false))
                        {
                            cleanItem = name;
                        }
                    }

                    if (cleanItem != null)
                    {
                        this.CleanFile(cleanItem);
                        continue;
                    }
                }
            }

            // The extension is stripped, so a base with only a .par and no .pdf counts as timed
            // out, because IsTimeout is called with checkExist left true.
            files = Config.DirDaFirmare.GetFiles(this.fileTypeList, SearchOption.TopDirectoryOnly).Select(f => Path.GetFileNameWithoutExtension(f)).Distinct()
                .OrderBy(f => f);

            Config?.Logger?.Info($"Analisi directory {Config.DirDaFirmare}: trovati {files.Count()} file/s");
            foreach (var fileDasignare in files)
            {
                var pdfDaFirmare = System.IO.Path.Combine(Config.DirDaFirmare, fileDasignare + ".pdf");
                if (this.IsTimeout(pdfDaFirmare))
                {
                    this.CleanFile(fileDasignare);
                }
            }

            // Two extensions are stripped, so "X.a.pdf" and "X.pdf" both become "X". Here a
            // missing pdf is never a timeout, since checkExist is false.
            files = Config.DirFirmati.GetFiles(this.fileTypeList, SearchOption.TopDirectoryOnly).Select(f => Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(f))).Distinct()
                .OrderBy(f => f);

            Config?.Logger?.Info($"Analisi directory {Config.DirFirmati}: trovati {files.Count()} file/s");
            foreach (var fileSigned in files)
            {
                var pdfFirmato = System.IO.Path.Combine(Config.DirFirmati, fileSigned + ".pdf");
                if (this.IsTimeout(pdfFirmato,false))
                {
                    this.CleanFile(fileSigned);
                }
            }
        }

        /// <summary>
        /// Returns true when the file is missing and checkExist is set, or when its age since
        /// creation is greater than TimeoutFirma seconds. For example, with TimeoutFirma 600, a
        /// file created 660 seconds ago gives true, while one exactly 600 seconds old gives false.
        /// </summary>
        private bool IsTimeout(string path,bool checkExist = true)
        {
            if (!File.Exists(path))
            {
                // Il file non esiste
                if (checkExist) return true;
                return false;
            }

            var createTime = File.GetCreationTime(path);
            var dt = DateTime.Now.Subtract(createTime);
            if (dt.TotalSeconds > Config.TimeoutFirma)
            {
                Config?.Logger?.Warn($"Trovato file {path} firmato senza file da firmare {path}, oltre il timeout definito {Config.TimeoutFirma}");
                return true;
            }

            return false;
        }

        private void CleanFile(string baseName)
        {
            Config?.Logger?.Info("Rimozione file con nome base '" + baseName + "'...");
            try
            {
                // Exceptions from the callback are logged and not rethrown, so one failing base
                // does not stop the rest of the pass.
                ActionClean?.Invoke(baseName, Config);

            }
            catch (Exception ex)
            {
                Config?.Logger?.Error(ex, "Errore su rimozione file dipendenti di: '" + baseName +"'");
            }
        }
    }
}
