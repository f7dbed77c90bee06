using BelraTix.ViewModel;

namespace BelraTix.server.UI
{
    /// <summary>
    /// View model della pagina principale, condiviso tra la finestra principale e la tavoletta.
    /// </summary>
    public static class WindowSetting
    {
        private static HomePageViewModel pvmHomePage;

        /// <summary>
        /// Creato alla prima lettura e poi sempre lo stesso.
        /// </summary>
        public static HomePageViewModel PvmHomePage
        {
            get
            {
                if (pvmHomePage == null)
                {
                    pvmHomePage = new HomePageViewModel();
                }
                return pvmHomePage;
            }
        }
    }
}
