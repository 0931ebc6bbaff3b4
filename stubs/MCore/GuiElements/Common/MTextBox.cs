// Part of the stand-in for the unavailable MCore framework: the text box of the search pages.
using System.Windows.Controls;

namespace MCore.GuiElements.Common
{
    /// <summary>Text box (WPF's own look in the stand-in).</summary>
    public class MTextBox : TextBox
    {
    }
}
