/*
 * Keeps the configuration in use as one shared object. GetInstance creates it on the first call
 * and returns that same object on every later call, so values set by one caller are what all other
 * callers read.
 */
namespace BelraTix
{
    /// <summary>
    /// Configurazione in uso, una sola istanza. Riceve i valori della finestra di configurazione
    /// dopo che ogni controllo è passato.
    /// </summary>
    public class ConfigurationStore
    {
        /// <summary>
        /// Null until the first GetInstance call. Nothing in this class clears it, so the instance
        /// lasts for the rest of the process.
        /// </summary>
        private static ConfigurationStore instance;

        public static ConfigurationStore GetInstance()
        {
            if (instance == null)
            {
                instance = new ConfigurationStore();
            }
            return instance;
        }

        /// <summary>
        /// Sizes and colours are stored as strings, so no parsing happens here; FormatoData is the
        /// only int.
        /// </summary>
        public string ColoreTastiAttivi { get; set; }
        public string ColoreSfondoFrame { get; set; }
        public string ColoreSfondoDocumento { get; set; }
        public string LarghCampoFirma { get; set; }
        public string AltCampoFirma { get; set; }
        public string LarghCampoTesto { get; set; }
        public string AltCampoTesto { get; set; }
        public string PathIconaUnChecked { get; set; }
        public string PathIconaUnCheckedRequest { get; set; }
        public string PathIconaChecked { get; set; }
        public string ColoreFirma { get; set; }
        public string SpessoreTratto { get; set; }
        public int FormatoData { get; set; }
        public string ColoreBordoFrame { get; set; }
        public string ColorePannelloConfig { get; set; }
        public string ColoreBannerDatiBiometrici { get; set; }
        public string ColoreTestoBanner { get; set; }
        public string DirLogo_1 { get; set; }
        public string DirLogo_2 { get; set; }
    }
}
