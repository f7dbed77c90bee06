internal partial class AttachmentPageViewModel
{
    /// <summary>
    /// Le opzioni di pagina valgono solo con un documento aperto nella pagina principale.
    /// </summary>
    private bool IsPageIsEnabled()
    {
        return _hpvm.Document != null;
    }
}
