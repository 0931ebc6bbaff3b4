// Part of the stand-in for the unavailable MCore framework.
using System.Windows.Controls;

namespace MCore.GuiElements.Common
{
    /// <summary>Separator line in a context menu (a menu styles Separator items itself).</summary>
    public class MContextMenuSeparator : Separator
    {
    }
}
