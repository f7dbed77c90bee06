/*
 * View-model contract adding Invalidate and Freeze to property-change notification.
 */
using System.ComponentModel;

namespace BelraTix.ViewModel
{
    public interface IViewModel : INotifyPropertyChanged
    {
        void Invalidate();
        void Freeze();
    }

}
