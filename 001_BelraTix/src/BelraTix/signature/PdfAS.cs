using System.IO;

namespace BelraTix.signature
{
    /// <summary>
    /// Parte di firma che riceve i byte del documento da firmare.
    /// </summary>
    public static class PdfAS
    {
        private static byte[] fileBytes;

        /// <summary>
        /// Copia il documento dallo stream, a partire da offset, e rimette lo stream a offset.
        /// </summary>
        public static void setFileBytes(Stream stream, int offset)
        {
            stream.Position = offset;
            using (var copia = new MemoryStream())
            {
                stream.CopyTo(copia);
                fileBytes = copia.ToArray();
            }
            stream.Position = offset;
        }
    }
}
