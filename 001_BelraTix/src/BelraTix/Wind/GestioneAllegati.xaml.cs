/*
 * WPF window code-behind whose constructor loads the window's XAML-defined content.
 */
using System.Windows;


namespace BelraTix.Wind
{
    public partial class GestioneAllegati : Window
    {
        public GestioneAllegati()
        {
            InitializeComponent();
        }
    }
}
