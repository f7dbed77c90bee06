using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BelraTix.ViewModel;

namespace BelraTix.Annotations
{
    /// <summary>
    /// Indica il tipo di AnnotationViewModel corrispondente alla scrittura di un cifra testuale all'interno del documento.
    /// </summary>
    public class TextAnnotationViewModel : AnnotationViewModel
    {
        #region Private Members

        private string _text = "";

        private HomePageViewModel _hmpViewModel = null;

        private RelayCommand<object> _mouseDown = null;

        #endregion

        #region Public Members

        /// <summary>
        /// Testo relativo all'opportuna finestra di testo.
        /// </summary>
        public string Text
        {
            get { return this._text; } 
            set { this._text = value; }
        }

        /// <summary>
        /// Le specifiche operazioni per la firma relativa al testo immesso.
        /// </summary>
        public RelayCommand<object> MouseDown
        {
            get
            {
                return this._mouseDown;
            }
        }

        #endregion
    }
}
