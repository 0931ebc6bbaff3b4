// Part of the stand-in for the unavailable MCore framework: display data of enum-like values.
using System;

namespace MCore.Utils
{
    /// <summary>Colour of an enum value's text or badge.</summary>
    public enum EnumColor
    {
        /// <summary>Default text colour.</summary>
        Black
    }

    /// <summary>How a grid column shows an enum value.</summary>
    public enum EnumDisplayMode
    {
        /// <summary>The display text only.</summary>
        DisplayText
    }

    /// <summary>
    /// Display data of one enum, string or integer value in combos, grids and filters.
    /// </summary>
    public class EnumDisplayParams
    {
        private readonly string _text;
        private string _textId;

        /// <summary>Fixed display text.</summary>
        public EnumDisplayParams(string text) : this(null, text, EnumColor.Black, true, null)
        {
        }

        /// <summary>Fixed display text with a colour.</summary>
        public EnumDisplayParams(string text, EnumColor color) : this(null, text, color, true, null)
        {
        }

        /// <summary>
        /// Icon (a <c>FontIcon.FontIconType</c> value, or null), text, colour, whether the text is
        /// shown beside the icon, and a free tag.
        /// </summary>
        public EnumDisplayParams(Enum icon, string text, EnumColor color, bool showText, object tag)
        {
            Icon = icon;
            _text = text;
            Color = color;
            ShowText = showText;
            Tag = tag;
        }

        /// <summary>Display params whose text is the resource text <paramref name="textId"/> in the current language.</summary>
        public static EnumDisplayParams FromResourceText(string textId)
        {
            return new EnumDisplayParams(null) { _textId = textId };
        }

        /// <summary>The display text; a resource text is looked up on every read, so it follows the language.</summary>
        public string Text => _textId != null ? StringUtil.GetResourceText(_textId) : _text;

        /// <summary>The icon (a <c>FontIcon.FontIconType</c> value), or null.</summary>
        public Enum Icon { get; }

        /// <summary>The colour.</summary>
        public EnumColor Color { get; }

        /// <summary>Whether the text is shown beside the icon.</summary>
        public bool ShowText { get; }

        /// <summary>Free data attached by the creator.</summary>
        public object Tag { get; }
    }
}
