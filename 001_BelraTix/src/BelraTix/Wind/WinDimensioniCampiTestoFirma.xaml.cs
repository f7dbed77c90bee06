using System.Windows;
using System.Windows.Controls;

namespace BelraTix.Wind
{
    public partial class WinDimensioniCampiTestoFirma : Window
    {

    }
}
