/*
 * View model for a license-management window. It exposes a license directory path and browse and
 * OK commands for the view to bind to, and holds a private Licenza field.
 */
using System.Windows;
using GalaSoft.MvvmLight.Command;
using BelraTix.Infrastructure;
using BelraTix.Utility;

namespace BelraTix.ViewModel
{
    public class GestioneLicenzaViewModel : SuperViewModel
    {
        private Window m_window;

        public string TextDirPathLicenza { get; set; }
        public RelayCommand ApriPathLicenzaCommand { get; }
        public RelayCommand OKCommand { get; }

        public GestioneLicenzaViewModel()
        {
        }

        #region Metodi------------------------------------------------------------------------------------------------

        private Licenza _licenza;


        #endregion
    }
}
