namespace BelraTix.signature
{
    /// <summary>
    /// Formato della firma dato al servizio di firma.
    /// </summary>
    public enum AdesType
    {
        NONE,
        CADES,
        PADES
    }
}
