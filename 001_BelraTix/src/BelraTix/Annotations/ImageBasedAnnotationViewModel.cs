using BelraTix.Infrastructure;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BelraTix.Annotations
{
    /// <summary>
    /// Rappresenta il generico elemento annotabile basato su immagine.
    /// </summary>
    public class ImageBasedAnnotationViewModel : AnnotationViewModel
    {
        #region Private Members

        //Immagine (file fisico ) corrispondente all'immagine da utilizzare
        private BitmapImage _bitmapImage = null;

        //Rappresenta la sorgente della corrispondente immagine
        private ImageSource _imageSource = null;

        #endregion

        #region Public Members

        /// <summary>
        /// Sorgente dell'immagine dell'annotazione.
        /// </summary>
        public ImageSource ImageSource
        {
            get { return this._imageSource; } set { this._imageSource = value; }
        }

        /// <summary>
        /// Indica il nome del file immagine corrispondente
        /// </summary>
        protected virtual string ImageFileName
        {
            get { throw new NotSupportedException("ImageBasedAnnotationViewModel.Dovrà essere implementata l'immagine per questo tipo!!!"); }
        }

        #endregion
    }
}
