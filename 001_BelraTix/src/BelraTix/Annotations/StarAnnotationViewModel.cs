namespace BelraTix.Annotations
{
    /// <summary>
    /// Proprietà specifiche per una finestra con immagine di tipo Star
    /// </summary>
    public class StarAnnotationViewModel : ImageBasedAnnotationViewModel
    {
        #region Public Members
        /// <summary>
        /// Indica l'immagine corrispondente associata.
        /// </summary>
        protected override string ImageFileName
        {
            get
            {
                return "star.jpg";
            }
        }
        #endregion
    }
}
