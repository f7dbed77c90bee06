/*
 * WPF window partial class holding a private Frame field named navigationFrame.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraTix.Wind
{
    public partial class Welcome : Window
    {
        private Frame navigationFrame;
    }
}
