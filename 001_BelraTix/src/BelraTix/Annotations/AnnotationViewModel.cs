using GalaSoft.MvvmLight;

namespace BelraTix.Annotations
{
    /// <summary>
    /// Base dei view model delle annotazioni (firma, testo, immagine).
    /// </summary>
    public class AnnotationViewModel : ViewModelBase
    {
    }
}
