using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Media;

namespace BelraTix.Annotations
{
    /// <summary>
    /// Rappresenta il box di inserimento della firma. 
    /// </summary>
    public class SignatureAnnotationViewModel : AnnotationViewModel
    {
        #region Private Members

        //Brush di default
        private static SolidColorBrush _defaultBrush = new SolidColorBrush { Color = Colors.Transparent };

        //Modellazione dell'immagine
        private ImageSource _imageSource = null;

        //Sfondo relativo al box di inserimento firma
        private SolidColorBrush _backGroundRectangle;

        //Relativo comando di accesso al box di inserimento firma
        private RelayCommand<object> _relativeSignCommand = null;

        //Rappresenta il corrispondente elemento dal punto di vista della libreria Apitron
        private Apitron.PDF.Kit.Interactive.Annotations.SignatureFieldView _signatureFieldView;

        //Proprietà nascosta per il recupero della pagina corrispondente.
        private Apitron.PDF.Kit.FixedLayout.Page _fixedLayoutPage;

        #endregion

        #region Public Members

        /// <summary>
        /// Image relative to signature box
        /// </summary>
        public ImageSource ImageSource
        {
            get { return _imageSource; } set { _imageSource = value; }
        }

        /// <summary>
        /// Relative rectangle
        /// </summary>
        public SolidColorBrush BackGroundRectangle
        {
            get { return _backGroundRectangle; } set { _backGroundRectangle = value; }
        }

        #endregion
    }
}
