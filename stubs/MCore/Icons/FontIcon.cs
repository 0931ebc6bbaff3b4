// Part of the stand-in for the unavailable MCore framework: icon glyphs from the Windows icon font.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MCore.Icons
{
    /// <summary>
    /// Text block showing one glyph of Segoe Fluent Icons (Windows 11) or Segoe MDL2 Assets (Windows 10).
    /// </summary>
    public class FontIcon : TextBlock
    {
        /// <summary>Icon names; 0 (None) means no icon.</summary>
        public enum FontIconType
        {
            None,
            Empty,
            ActionDelete,
            ActionEdit,
            CHECKMARK_CIRCLED,
            CommunicationChat,
            DUPLICATE,
            Delete,
            Document,
            EDIT_GROUP,
            EXPORT_SEARCH_RESULT,
            Edit,
            FILE_PDF,
            FILE_TXT,
            FaPenSquare,
            Folder,
            FolderOpen,
            HISTORY,
            IMAGE,
            ManufacturerDetails,
            Material_Memory,
            OPEN_IN_NEW,
            PACKAGE_VERSIONS,
            PARTS,
            PICTURE,
            Part,
            RENAME,
            RULER,
            SEARCH,
            SEARCH_RECENT,
            ShoppingClose,
            ShoppingCopy,
            TRASH,
            XMARK_CIRCLED
        }

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon),
            typeof(FontIconType), typeof(FontIcon),
            new PropertyMetadata(FontIconType.None, (d, e) => ((FontIcon)d).Text = GetGlyph((FontIconType)e.NewValue)));

        private static readonly FontFamily IconFont = new FontFamily("Segoe Fluent Icons, Segoe MDL2 Assets");

        public FontIcon()
        {
            FontFamily = IconFont;
            VerticalAlignment = VerticalAlignment.Center;
        }

        /// <summary>The icon shown.</summary>
        public FontIconType Icon
        {
            get => (FontIconType)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <summary>Glyph text of an icon; Empty is a blank of icon width, None is no text.</summary>
        internal static string GetGlyph(FontIconType icon)
        {
            return icon switch
            {
                FontIconType.Empty => "\u2003",
                FontIconType.ActionDelete or FontIconType.Delete or FontIconType.TRASH => "\uE74D",
                FontIconType.ActionEdit or FontIconType.Edit or FontIconType.EDIT_GROUP or FontIconType.FaPenSquare => "\uE70F",
                FontIconType.CHECKMARK_CIRCLED => "\uE930",
                FontIconType.CommunicationChat => "\uE8BD",
                FontIconType.DUPLICATE or FontIconType.ShoppingCopy => "\uE8C8",
                FontIconType.Document => "\uE8A5",
                FontIconType.EXPORT_SEARCH_RESULT => "\uE74E",
                FontIconType.FILE_PDF => "\uEA90",
                FontIconType.FILE_TXT => "\uE7C3",
                FontIconType.Folder => "\uE8B7",
                FontIconType.FolderOpen => "\uE838",
                FontIconType.HISTORY or FontIconType.SEARCH_RECENT => "\uE81C",
                FontIconType.IMAGE => "\uE91B",
                FontIconType.ManufacturerDetails => "\uE946",
                FontIconType.Material_Memory => "\uE9F5",
                FontIconType.OPEN_IN_NEW => "\uE8A7",
                FontIconType.PACKAGE_VERSIONS => "\uE7B8",
                FontIconType.PARTS => "\uE71D",
                FontIconType.PICTURE => "\uE8B9",
                FontIconType.Part => "\uE950",
                FontIconType.RENAME => "\uE8AC",
                FontIconType.RULER => "\uED5E",
                FontIconType.SEARCH => "\uE721",
                FontIconType.ShoppingClose => "\uE711",
                FontIconType.XMARK_CIRCLED => "\uEA39",
                _ => ""
            };
        }
    }
}
