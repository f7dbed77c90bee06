using System.Windows;

namespace BelraTix.Annotations
{
    public interface IAnnotationViewModel
    {
        /// <summary>
        /// Gets the rectangle coordinates which bounds the FieldViewModel.
        /// </summary>
        Rect Rect { get; }
        /// <summary>
        /// Settable, unlike Rect, so it can be changed after the view model is created.
        /// </summary>
        int quality { get; set; }
    }
}
