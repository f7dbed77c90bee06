/*
 * View model for a document monitor window, built on MvvmLight's ViewModelBase. It exposes cancel,
 * confirm, stepping, previous-page, next-page and double-click commands, plus page-count text and
 * brushes for the document background and frame border. It keeps the home page view model, the
 * window, a tablet view model and a page view model as private state. Every command property
 * returns its backing field as it stands, so whatever sets those fields decides what the bindings
 * receive.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BelraTix.Infrastructure;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BelraTix.Utility;
using BelraTix.Utility.File;

namespace BelraTix.ViewModel
{
    public class MonitorViewModel : ViewModelBase
    {
        private readonly HomePageViewModel _hpvm;
        public bool AppostaUnaFirma { get; set; }
        private Window _win;
        private string _txt_CountPagine;
        private bool _loadOkPageViewer;
        private TavolettaViewModel _TavolettaVM;
        public PageViewModel PageViewModel { get; }

        public string ImpostaValoreLabelCountPagine { get; set; }

        /// <summary>
        /// Both brush getters return null, so a property bound to them is given no brush.
        /// </summary>
        public SolidColorBrush BackGroundSfondoDocumento
        {
            get
            {
                return null;
            }
        }
        public SolidColorBrush ColoreBordoFrame { get { return null; } }

        #region AnnullaCommand

        /// <summary>
        /// This command is typed on Window, so any CommandParameter it receives must be a Window or
        /// null.
        /// </summary>
        private RelayCommand<Window> _AnnullaCommand;

        public RelayCommand<Window> AnnullaCommand
        {
            get
            {
                return _AnnullaCommand;
            }
        }

        #endregion

        #region ConfermaCommand

        private RelayCommand _ConfermaCommand;

        public RelayCommand ConfermaCommand
        {
            get
            {
                return _ConfermaCommand;
            }
        }
        #endregion

        #region SteppingCommand

        private RelayCommand _SteppingCommand;

        public RelayCommand SteppingCommand
        {
            get
            {
                return _SteppingCommand;
            }
        }
        #endregion


        #region PreviousPageCommand

        private RelayCommand _PreviousPageCommand;

        public RelayCommand PreviousPageCommand
        {
            get
            {
                return _PreviousPageCommand;
            }
        }

        #endregion

        #region NextPageCommand

        private RelayCommand _NextPageCommand;

        public RelayCommand NextPageCommand
        {
            get { return _NextPageCommand; }
        }

        /// <summary>
        /// This command is typed on object, so the view may pass any parameter it likes.
        /// </summary>
        private RelayCommand<object> _DoubleClickCommand;

        public RelayCommand<object> DoubleClickCommand
        {
            get
            {

                return _DoubleClickCommand;
            }
        }

        #endregion
    }
}
