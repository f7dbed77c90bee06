// Stand-in for GongSolutions.Wpf.DragDrop: HomePageViewModel claims IDropTarget, and no code calls a
// member of it, so the interface here declares none.
namespace GongSolutions.Wpf.DragDrop
{
    /// <summary>
    /// Marca un view model che accetta il trascinamento di elementi.
    /// </summary>
    public interface IDropTarget
    {
    }
}
