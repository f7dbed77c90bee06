/*
 * WPF user control code-behind whose constructor loads its XAML-declared content.
 */
using System.Windows.Controls;

namespace BelraTix.UserControls
{
    public partial class FileNaming : UserControl
    {
        public FileNaming()
        {
            InitializeComponent();
        }
    }
}
