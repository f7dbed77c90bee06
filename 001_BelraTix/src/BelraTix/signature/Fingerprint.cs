namespace BelraTix.signature
{
    /// <summary>
    /// Uso dell'impronta digitale nella firma.
    /// </summary>
    public enum Fingerprint
    {
        NEVER,
        ADDITIONAL,
        MANDATORY
    }
}
