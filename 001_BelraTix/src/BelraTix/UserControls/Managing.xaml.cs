using System.Windows;
using System.Windows.Controls;

namespace BelraTix.UserControls
{
    public partial class Managing : UserControl
    {
      
    }



}
