using System.IO;
using System.Linq;
using BelraTix.Utility.File;
using BelraTix.ViewModel;

namespace BelraTix.Utility
{
    public static class Utils
    {
        /// <summary>
        /// Aggiunge il file all'elenco dei file della pagina principale, se un file con lo stesso
        /// nome non c'è già.
        /// </summary>
        public static void AggiungiFileLV(HomePageViewModel hpvm, string percorso)
        {
            string nomeFile = Path.GetFileName(percorso);
            if (!hpvm.listaFileAllegati.Select(f => f.NomeFile).Contains(nomeFile))
            {
                hpvm.listaFileAllegati.Add(new FileDaFirmare(nomeFile, percorso, false));
            }
        }
    }
}
