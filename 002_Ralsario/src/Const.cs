namespace Ralsario
{
    /// <summary>
    /// Estensioni e prefissi dei file di lavoro di una richiesta di firma.
    /// </summary>
    public static class Const
    {
        public const string parExt = ".par";
        public const string sessionExt = ".sid";
        public const string sessionPrefixName = "session_";
        public const string statusExt = ".status.xml";
    }
}
