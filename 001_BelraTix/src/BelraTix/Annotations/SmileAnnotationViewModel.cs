using System.Windows;

namespace BelraTix.Annotations
{
    /// <summary>
    /// Proprietà specifiche per una finestra con immagine di tipo Smile
    /// </summary>
    public class SmileAnnotationViewModel : ImageBasedAnnotationViewModel
    {
        #region Public Members

        protected override string ImageFileName
        {
            get
            {
                return "smile.jpg";
            }
        }

        #endregion
    }
}
