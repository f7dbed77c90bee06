/*
 * View model for the signature tablet window. It shows the page view and page counter of the home
 * page view model, reached through WindowSetting.PvmHomePage. It also supplies fixed black
 * background and frame brushes, plus slots for the cancel, confirm, stepping and page navigation
 * commands.
 */
using System;
using System.Windows;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Apitron.PDF.Rasterizer;

using System.Windows.Media;
using System.Windows.Threading;
using Florentis;
using BelraTix;
using Apitron.PDF.Kit;
using Apitron.PDF.Kit.Interactive.Forms;
using BelraTix.server;
using BelraTix.service.Controller;
using BelraTix.service;
using BelraTix.server.UI;


namespace BelraTix.ViewModel
{
    public class TavolettaViewModel : ViewModelBase
    {
        #region Public property


        private HomePageViewModel _hpvm;

        private Window _mainWindow;
        private String _tempFileImage;
        private MonitorViewModel _secondWindowMonitorVM;
        private bool appostaUnaFirma;

        private RelayCommand<Window> annullaCommand;
        private RelayCommand confermaCommand;
        private RelayCommand steppingCommand;
        private RelayCommand previousPageCommand;
        private RelayCommand nextPageCommand;
        private RelayCommand<object> doubleClickCommand;


        public bool AppostaUnaFirma { get; set; } = false;

        /// <summary>
        /// Nothing is stored here. Every read goes back to WindowSetting.PvmHomePage, so the tablet
        /// follows the home page's current page.
        /// </summary>
        public PageViewModel PageViewModel
        {
            get
            {
                return WindowSetting.PvmHomePage.PageViewModel;
            }
        }

        /// <summary>
        /// Builds "current / total"; for example, page 3 of a 12-page document gives "3 / 12". The
        /// setter ignores the value and only raises PropertyChanged, which makes bindings read the
        /// getter again.
        /// </summary>
        public string ImpostaValoreLabelCountPagine
        {
            get
            {
                return this.PageViewModel.Page.PageNumber + " / " + this.PageViewModel.Pages.Count;
            }
            set
            {
                RaisePropertyChanged("ImpostaValoreLabelCountPagine");
            }
        }

        public SolidColorBrush BackGroundSfondoDocumento
        {
            get
            {

                // A new black brush is created on each read. The frame brush below works the same
                // way.
                return new SolidColorBrush(Colors.Black);
            }
        }


        public SolidColorBrush ColoreBordoFrame
        {
            get
            {

                return new SolidColorBrush(Colors.Black);
            }
        }


        #endregion

        #region Commands


        public RelayCommand<Window> AnnullaCommand { get; }

        public RelayCommand ConfermaCommand { get; }

        public RelayCommand SteppingCommand { get; }

        public RelayCommand PreviousPageCommand { get; }
        public RelayCommand NextPageCommand { get; }

        #endregion

        public RelayCommand<object> DoubleClickCommand { get; }

    }
}
