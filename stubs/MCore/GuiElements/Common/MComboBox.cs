// Part of the stand-in for the unavailable MCore framework.
using System.Windows.Controls;

namespace MCore.GuiElements.Common
{
    /// <summary>Combo box of the MCore look (WPF's own here).</summary>
    public class MComboBox : ComboBox
    {
    }
}
