// Part of the stand-in for the unavailable MCore framework.
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace MCore.ValueConverters
{
    /// <summary>Value converter usable directly as a markup extension: {conv:XConverter}.</summary>
    public abstract class BaseValueConverter<T> : MarkupExtension, IValueConverter where T : class, new()
    {
        private static T _instance;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _instance ??= new T();
        }

        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
