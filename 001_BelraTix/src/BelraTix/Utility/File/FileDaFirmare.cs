namespace BelraTix.Utility.File
{
    /// <summary>
    /// Un file dell'elenco della pagina principale, riconosciuto dal suo nome.
    /// </summary>
    public class FileDaFirmare
    {
        private readonly string percorso;
        private readonly bool firmato;

        public FileDaFirmare(string nomeFile, string percorso, bool firmato)
        {
            NomeFile = nomeFile;
            this.percorso = percorso;
            this.firmato = firmato;
        }

        public string NomeFile { get; }
    }
}
