namespace BelraTix.ViewModel
{
    /// <summary>
    /// Impostazioni di uscita dei file, una sola istanza.
    /// </summary>
    public class DatiPostaViewModel
    {
        private static DatiPostaViewModel instance;

        /// <summary>
        /// Quando è false la coda dei file viene disattivata.
        /// </summary>
        public bool uscitaFile;

        public static DatiPostaViewModel GetInstance()
        {
            if (instance == null)
            {
                instance = new DatiPostaViewModel();
            }
            return instance;
        }
    }
}
