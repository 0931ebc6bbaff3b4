// Part of the stand-in for the unavailable MCore framework.
namespace MCore.Gui.DataBound.Search
{
    /// <summary>Exists only as the target of the program's <c>using static</c> lines; nothing of it is used.</summary>
    public static class SearchDataPresenter
    {
    }
}
