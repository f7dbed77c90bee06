using System.Windows;
using System.Windows.Controls;

using BelraTix.service.Controller;
using BelraTix.service.Form;
using BelraTix.server;

using BelraTix.Pdf;
using BelraTix.ViewModel;
using BelraTix.server.UI;

namespace BelraTix
{
    /// <summary>
    /// Logica di interazione per MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// AppoDir is the folder opened by OpenFolder.
        /// </summary>
        private string appoDir;

        /// <summary>
        /// Gli elementi con nome sono in MainWindow.xaml; il view model è la pagina principale condivisa.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            DataContext = WindowSetting.PvmHomePage;
        }

        public string AppoDir
        {
            get;
            set;
        }
    }
}
