using System;

namespace BelraTix.ViewModel
{
    public partial class SuperViewModel
    {
        /// <summary>
        /// Una pagina è stata resa: il suo view model, se c'è, avvisa la vista.
        /// </summary>
        private void Navigator_PageRendered(object sender, EventArgs e)
        {
            PageViewModel pageViewModel;
            if (sender is Apitron.PDF.Rasterizer.Page page && pageViewModelCache.TryGetValue(page, out pageViewModel))
            {
                pageViewModel.Invalidate();
            }
        }

        /// <summary>
        /// Restituisce il view model della pagina, creandolo e tenendolo alla prima richiesta.
        /// </summary>
        private PageViewModel GetPageViewModel(Apitron.PDF.Rasterizer.Page page)
        {
            PageViewModel pageViewModel;
            if (!pageViewModelCache.TryGetValue(page, out pageViewModel))
            {
                pageViewModel = new PageViewModel(page, Pages);
                pageViewModelCache.Add(page, pageViewModel);
            }
            return pageViewModel;
        }
    }
}
