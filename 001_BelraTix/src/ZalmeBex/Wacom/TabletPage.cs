using System.Drawing;

namespace ZalmeBex.Wacom
{
    /// <summary>
    /// Classe per definire la pagina del documento
    /// </summary>
    public class TabletPage
    {
        /// <summary>
        /// Page number as given by the caller. No check that it is positive or unique.
        /// </summary>
        private int page;
        private string imageUrl;
        /// <summary>
        /// Scale factors between the original image and the resized one. For example, a 1240 px
        /// wide source drawn at 620 px gives a factor of 0.5 or 2, depending on which way it is
        /// applied.
        /// </summary>
        private float ratioX;
        private float ratioY;
        private int width;
        private int height;
        /// <summary>
        /// Keeps the image as retrieved. Layout should use the resized image, not this one.
        /// </summary>
        private Image image;
        private Image imageResized;


        /// <summary>
        /// Numero di pagina
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// Url che punta all'immagine
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// Immagine della pagina così come è stata recuperata dal documento
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Immagine ridimensionata dopo l'importazione e recupero nella URL
        /// </summary>
        public Image ImageResized { get; set; }

        /// <summary>
        /// Larghezza immagine
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Altezza immagine
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Rapporto di ridimensionamento della larghezza
        /// </summary>
        public float RatioX { get; set; }

        /// <summary>
        /// Rapporto di ridimensionalmento dell'altezza
        /// </summary>
        public float RatioY { get; set; }
    }
}
