// Part of the stand-in for the unavailable MCore framework.
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace MCore.ValueConverters
{
    /// <summary>Multi-value converter usable directly as a markup extension.</summary>
    public abstract class BaseMultiValueConverter<T> : MarkupExtension, IMultiValueConverter where T : class, new()
    {
        private static T _instance;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _instance ??= new T();
        }

        public abstract object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);

        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
