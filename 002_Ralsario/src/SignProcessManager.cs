using NLog;
using Ralsario.Models;
using System;
using System.Diagnostics;
using System.IO;

namespace Ralsario
{
    /// <summary>
    /// Starts the external signing program on the saved PDFs and does not wait for it to finish.
    /// </summary>
    public class SignProcessManager
    {
        public readonly ConfigurationManager Config;

        public SignProcessManager(ConfigurationManager config)
        {
            Config = config;
        }

        /// <summary>
        /// Null data is a failure; an empty list counts as success and starts nothing.
        /// </summary>
        public bool Run(SignData data)
        {
            if (data == null)
            {
                return false;
            }

            if (data.PDF_Names == null || data.PDF_Names.Count <= 0)
            {
                return true;
            }

            var argsFiles = "";
            foreach (var name in data.PDF_Names)
            {
                // Each path is quoted so spaces in the folder survive as one argument.
                argsFiles += " \"" + name + "\"";
            }

            var info = new ProcessStartInfo
            {
                //Utilizare la configurazione del path per la directory dell'eseguibbile e gli argomenti del sign.exe
                WorkingDirectory = Path.GetDirectoryName(Config.ExeBelraTix),
                FileName = Config.ExeBelraTix,
                Arguments = argsFiles,
                WindowStyle = ProcessWindowStyle.Normal,
                CreateNoWindow = false,
                UseShellExecute = true
            };

            try
            {
                //utilizzato process.start Utilizzare process.startAndWait se si vuole sincronizzare la chiamata col processo e quindi attendere il termine del processo esterno.
                Process.Start(info)?.Dispose();
                return true;
            }
            catch (Exception e)
            {
                //error su avvio processo
                Config?.Logger?.Error(e, "Errore sull'esecuzione del client di firma sui files " + argsFiles);
            }

            return false;
        }
    }
}
