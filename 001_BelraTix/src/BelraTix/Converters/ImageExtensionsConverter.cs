using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BelraTix.Converters
{
    /// <summary>
    /// Converter per scegliere l'immagine da visualizzare a fronte del formato file
    /// </summary>
    public class ImageExtensionsConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Data la stringa che rappresenta il formato del file, viene individuata la giusta via per l'immagine da assegnare.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            String app_path = AppDomain.CurrentDomain.BaseDirectory;

            String image_path = ((value == null) || (((String)value) == String.Empty)) ?
                String.Empty :
                String.Concat(app_path, (String)value);

            Boolean exists = image_path == String.Empty ? false : File.Exists(image_path);

            return exists ?
                ExtractImageFromFile(image_path) :
                ExtractImageFromFile(String.Concat(app_path, @"resources\formats\other.png"));
        }

        /// <summary>
        /// L'oggetto IValueConverter non fa alcun lavoro inverso.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion IValueConverter Members

        #region Private Implementation

        #region ExtractImageFromFile

        /// <summary>
        /// Estrapola un oggetto immagine a partire da un file e lo restituisce.
        /// </summary>
        /// <param name="imgFile"></param>
        /// <returns></returns>
        private ImageSource ExtractImageFromFile(String imgFile)
        {
            if (!File.Exists(imgFile))
                return null;

            System.Drawing.Image image = System.Drawing.Image.FromFile(imgFile);
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(image);

            IntPtr hBitmap = bitmap.GetHbitmap();
            ImageSource imageSource =
                System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                       hBitmap,
                       IntPtr.Zero,
                       System.Windows.Int32Rect.Empty,
                       BitmapSizeOptions.FromEmptyOptions());

            // L'immagine restituita tiene una copia dei pixel: file, bitmap e handle GDI si rilasciano.
            DeleteObject(hBitmap);
            bitmap.Dispose();
            image.Dispose();

            return imageSource;
        }

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        #endregion ExtractImageFromFile

        #endregion
    }
}
