using System;
using System.Configuration;
using System.IO;
using System.Windows;
using System.IO.Compression;
using System.Windows.Forms;

using BelraTix.server;
using BelraTix.server.UI;
using BelraTix.ViewModel;
using MenuItem = System.Windows.Controls.MenuItem;
using ProgressBar = System.Windows.Controls.ProgressBar;

namespace BelraTix
{
    /// <summary>
    /// Logica di interazione per App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// closing and shuttingDown keep shutdown from running twice when several exit paths fire.
        /// </summary>
        private bool closing = false;
        private static string appDirectory;
        private static string logDirectory;
        /// <summary>
        /// Tray icon. It must be disposed on exit, or the icon stays in the notification area.
        /// </summary>
        NotifyIcon notifyIcon;
        private bool started;
        private bool shuttingDown;

        /// <summary>
        /// Built from logDirectory and nomeFileLog. Null until logging is set up.
        /// </summary>
        private static String logFilePath = null;

        /// <summary>
        /// Nome del file di log
        /// </summary>
        public static String nomeFileLog = "logRalsario.txt";

        /// <summary>
        /// DirDocumentiFirmati viene dal file di configurazione (relativa alla cartella dell'eseguibile);
        /// gli argomenti, i documenti da firmare, passano alla pagina principale.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            SuperViewModel.DirDocumentiFirmati = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DirDocumentiFirmati"]);
            WindowSetting.PvmHomePage.AvviaConArgomenti(e.Args);
        }
    }
}
