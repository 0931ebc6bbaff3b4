// Part of the stand-in for the unavailable MCore framework.
using System.Windows;
using System.Windows.Controls;

namespace MCore.GuiElements.Common
{
    /// <summary>Clickable card (dashboard tiles, project cards): a roomy button around its content.</summary>
    public class MCard : Button
    {
        public MCard()
        {
            Margin = new Thickness(8);
            Padding = new Thickness(16);
            MinWidth = 160;
            MinHeight = 100;
        }
    }
}
