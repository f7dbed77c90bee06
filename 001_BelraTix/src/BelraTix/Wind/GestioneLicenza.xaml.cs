/*
 * WPF window; construction calls InitializeComponent to build the layout declared in XAML.
 */
using System.Windows;

namespace BelraTix.Wind
{
    public partial class GestioneLicenza : Window
    {
        public GestioneLicenza()
        {
            InitializeComponent();
        }

    }
    
}
