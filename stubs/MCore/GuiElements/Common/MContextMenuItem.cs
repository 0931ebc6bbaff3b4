// Part of the stand-in for the unavailable MCore framework.
using FontIconType = MCore.Icons.FontIcon.FontIconType;
using Glyph = MCore.Icons.FontIcon;

namespace MCore.GuiElements.Common
{
    /// <summary>Context menu item with an icon-font glyph in front of its header.</summary>
    public class MContextMenuItem : System.Windows.Controls.MenuItem
    {
        private FontIconType _fontIcon;

        /// <summary>Glyph shown as the item's icon; None shows none.</summary>
        public FontIconType FontIcon
        {
            get => _fontIcon;
            set
            {
                _fontIcon = value;
                Icon = value == FontIconType.None ? null : new Glyph { Icon = value };
            }
        }
    }
}
