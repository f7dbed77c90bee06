using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ZalmeBex.Wacom
{
    // Image helpers called by STU_530Helper.

    internal static class ImageBand
    {
        /// <summary>
        /// Copies the band of the page image from offset down, height pixels high.
        /// </summary>
        internal static Image Copy(Image image, int offset, int height)
        {
            Bitmap band = new Bitmap(image.Width, height);
            using (Graphics graphics = Graphics.FromImage(band))
            {
                graphics.DrawImage(image, new Rectangle(0, 0, image.Width, height), new Rectangle(0, offset, image.Width, height), GraphicsUnit.Pixel);
            }
            return band;
        }
    }

    internal static class BandRows
    {
        /// <summary>
        /// True when the row y falls inside the rectangle.
        /// </summary>
        internal static bool Contains(Rectangle rectangle, int y)
        {
            return y >= rectangle.Top && y <= rectangle.Bottom;
        }
    }

    internal static class ImageBytes
    {
        /// <summary>
        /// The image as PNG bytes.
        /// </summary>
        internal static byte[] ToPng(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
