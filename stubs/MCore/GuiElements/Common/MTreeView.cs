// Part of the stand-in for the unavailable MCore framework: the tree view of categories and locations.
using System.Windows.Controls;

namespace MCore.GuiElements.Common
{
    /// <summary>Tree view (WPF's own look in the stand-in).</summary>
    public class MTreeView : TreeView
    {
    }
}
