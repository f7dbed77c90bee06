using System.Windows.Controls;

namespace BelraTix.UserControls
{
    public partial class Layout : UserControl
    {
    }
}
