using BelraTix.ViewModel;
using System.Windows.Controls;

namespace BelraTix.Controls
{
    /// <summary>
    /// Interface for a control which is bound to a view model.
    /// </summary>
    /// <typeparam name="TView">The type of the view model to which control is bound.</typeparam>
    public interface IControl<TView>
      where TView : IViewModel
    {
        /// <summary>
        /// Gets the view model to which this control is bound.
        /// </summary>
        TView ViewModel { get; }
    }
}
