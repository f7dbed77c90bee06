/*
 * Code-behind for the configuration window. The constructor loads the XAML through
 * InitializeComponent, and SfondoFrame wraps the public sfondoFrame brush field with a plain
 * getter and setter that raise no change notification.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GongSolutions.Wpf.DragDrop;
using BelraTix.Infrastructure;
using BelraTix.UserControls;
using BelraTix.ViewModel;

namespace BelraTix.Wind
{
    /// <summary>
    ///     Logica di interazione per WinConfiguration.xaml
    /// </summary>
    public partial class WinConfiguration
    {
        public WinConfiguration()
        {
            InitializeComponent();
        }

        public SolidColorBrush sfondoFrame;

        public SolidColorBrush SfondoFrame
        {
            get { return sfondoFrame; }
            set { sfondoFrame = value; }
        }
    }
}
