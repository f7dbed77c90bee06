namespace BelraTix.Crittografia
{
    /// <summary>
    /// Tiene il numero di serie del certificato usato per la firma.
    /// </summary>
    public static class CertificateRetriever
    {
        private static string serialNumber;

        /// <summary>
        /// Azzera il numero di serie, così che quello di un documento precedente non passi al successivo.
        /// </summary>
        public static void ResetSerialNumber()
        {
            serialNumber = null;
        }
    }
}
