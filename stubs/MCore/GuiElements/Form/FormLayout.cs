// Part of the stand-in for the unavailable MCore framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using MCore.GuiElements.Util;
using MCore.Model.FormElements;

namespace MCore.GuiElements.Form
{
    /// <summary>
    /// Builds the form editors: a row (label, editor, unit) per form element and an editor per
    /// value type, all bound to the element (FormField.Value holds the value, and its errors).
    /// </summary>
    internal static class FormLayout
    {
        private const string ValuePath = nameof(FormField.Value);
        private static readonly BooleanToVisibilityConverter Visible = new BooleanToVisibilityConverter();

        /// <summary>Row for a standalone editor control whose DataContext is the field (none otherwise).</summary>
        internal static FrameworkElement FieldRow(object dataContext, Func<FormField, FrameworkElement> editor)
        {
            return dataContext is FormField field ? Row(field, null, editor(field), GuiUtil.LabelPositions.Left) : null;
        }

        /// <summary>
        /// Label (LabelText, which Dto2Model takes from the label text id, else the key; "*" when required) left of
        /// or above the editor, unit text after it, tooltip; hidden while the element is not visible.
        /// </summary>
        internal static FrameworkElement Row(FormElement element, string key, FrameworkElement editor, GuiUtil.LabelPositions position)
        {
            var row = new Grid { DataContext = element, Margin = new Thickness(0, 2, 0, 2) };
            row.SetBinding(UIElement.VisibilityProperty, new Binding(nameof(FormElement.IsVisible)) { Converter = Visible });
            row.SetBinding(FrameworkElement.ToolTipProperty, new Binding(nameof(FormElement.ToolTip)));
            bool top = position == GuiUtil.LabelPositions.Top;
            if (top)
            {
                row.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                row.RowDefinitions.Add(new RowDefinition());
            }
            else
            {
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160) });
            }
            row.ColumnDefinitions.Add(new ColumnDefinition());
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var label = new TextBlock { Text = LabelOf(element, key), TextWrapping = TextWrapping.Wrap, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 8, 2) };
            var unit = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 0, 0) };
            unit.SetBinding(TextBlock.TextProperty, new Binding(nameof(FormElement.UnitText)));
            Place(row, label, 0, 0);
            Place(row, editor, top ? 1 : 0, top ? 0 : 1);
            Place(row, unit, top ? 1 : 0, top ? 1 : 2);
            return row;
        }

        /// <summary>Editor for the element's value type; null for elements that have none.</summary>
        internal static FrameworkElement Editor(FormElement element)
        {
            if (element is FormGroup group)
            {
                return GroupEditor(group);
            }
            if (!(element is FormField field))
            {
                return null;
            }
            Type type = ValueType(field);
            if (type == typeof(bool))
            {
                return Bind(field, new CheckBox { VerticalAlignment = VerticalAlignment.Center }, ToggleButton.IsCheckedProperty);
            }
            if (type == typeof(DateTime))
            {
                return DateEditor(field);
            }
            if (field.ComboItemsSource != null && typeof(IList).IsAssignableFrom(type))
            {
                return Choices(field, true);
            }
            if (field.ComboItemsSource != null || type.IsEnum)
            {
                return ComboEditor(field, type);
            }
            if (type == typeof(List<string>))
            {
                return ListEditor(field);
            }
            return TextEditor(field);
        }

        internal static FrameworkElement TextEditor(FormField field)
        {
            var box = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };
            box.SetBinding(TextBox.MaxLengthProperty, new Binding(nameof(FormField.MaxLength)) { Source = field });
            return Bind(field, box, TextBox.TextProperty);
        }

        /// <summary>
        /// Text box for a list of texts, one text per line (blank lines dropped); Validate checks
        /// MaxLength on each text and MinItems on the count.
        /// </summary>
        internal static FrameworkElement ListEditor(FormField field)
        {
            var box = new TextBox { AcceptsReturn = true, MinHeight = 60, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            return Bind(field, box, TextBox.TextProperty, new LinesConverter());
        }

        internal static FrameworkElement DateEditor(FormField field)
        {
            return Bind(field, new DatePicker(), DatePicker.SelectedDateProperty);
        }

        /// <summary>
        /// Check boxes (multiple: the value is a list of the checked items' values) or radio buttons
        /// (the value is the checked item's value) for the items of ComboItemsSource, or the enum's values.
        /// </summary>
        internal static FrameworkElement Choices(FormField field, bool multiple)
        {
            var panel = new WrapPanel { Orientation = multiple ? Orientation.Vertical : Orientation.Horizontal };
            void Sync()
            {
                object value = field.GetValue();
                foreach (ToggleButton choice in panel.Children)
                {
                    choice.IsChecked = multiple ? (value as IEnumerable)?.Cast<object>().Contains(choice.Tag) == true : Equals(value, choice.Tag);
                }
            }
            void Fill()
            {
                panel.Children.Clear();
                IEnumerable items = field.ComboItemsSource ?? (ValueType(field).IsEnum ? Enum.GetValues(ValueType(field)) : null);
                foreach (object item in items ?? new object[0])
                {
                    ToggleButton choice = multiple ? new CheckBox() : new RadioButton();
                    choice.Margin = new Thickness(0, 2, 12, 2);
                    choice.Tag = Eval(item, PathOr(field.ComboSelectedValuePath, item, "Key"));
                    choice.Content = Eval(item, PathOr(field.ComboDisplayMemberPath, item, "Value.Text"));
                    choice.Click += (s, e) => field.SetValue(multiple ? Checked(field, panel) : choice.Tag);
                    panel.Children.Add(choice);
                }
                Sync();
            }
            Fill();
            field.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(FormField.ComboItemsSource))
                {
                    Fill();
                }
                else if (e.PropertyName == ValuePath)
                {
                    Sync();
                }
            };
            panel.DataContext = field;
            panel.SetBinding(UIElement.IsEnabledProperty, new Binding(nameof(FormField.IsEditable)));
            return panel;
        }

        /// <summary>Type of the field's value, without Nullable.</summary>
        internal static Type ValueType(FormField field)
        {
            return Nullable.GetUnderlyingType(field.ValueType) ?? field.ValueType;
        }

        private static FrameworkElement ComboEditor(FormField field, Type type)
        {
            var combo = new ComboBox { DataContext = field };
            if (field.ComboItemsSource == null)
            {
                combo.ItemsSource = Enum.GetValues(type);
            }
            else
            {
                combo.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(FormField.ComboItemsSource)));
                combo.SetBinding(ItemsControl.DisplayMemberPathProperty, PathBinding(nameof(FormField.ComboDisplayMemberPath), "Value.Text"));
                combo.SetBinding(Selector.SelectedValuePathProperty, PathBinding(nameof(FormField.ComboSelectedValuePath), "Key"));
            }
            return Bind(field, combo, Selector.SelectedValueProperty);
        }

        /// <summary>The sub-fields of a group (e.g. Min / Typ / Max) side by side, each with its label.</summary>
        private static FrameworkElement GroupEditor(FormGroup group)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal, DataContext = group };
            foreach (var pair in group.Properties)
            {
                FrameworkElement editor = Editor(pair.Value);
                if (editor == null)
                {
                    continue;
                }
                editor.Width = 80;
                var part = new StackPanel { Orientation = Orientation.Horizontal, DataContext = pair.Value, Margin = new Thickness(0, 0, 12, 0) };
                part.SetBinding(UIElement.VisibilityProperty, new Binding(nameof(FormElement.IsVisible)) { Converter = Visible });
                part.Children.Add(new TextBlock { Text = LabelOf(pair.Value, pair.Key), VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 4, 0) });
                part.Children.Add(editor);
                panel.Children.Add(part);
            }
            return panel;
        }

        /// <summary>
        /// Two-way binding of the editor's property to the field's value (showing the field's errors and
        /// unconvertible input), enabled while the field is editable.
        /// </summary>
        private static FrameworkElement Bind(FormField field, FrameworkElement editor, DependencyProperty property, IValueConverter converter = null)
        {
            editor.DataContext = field;
            editor.SetBinding(property, new Binding(ValuePath) { Mode = BindingMode.TwoWay, ValidatesOnExceptions = true, Converter = converter, TargetNullValue = property == TextBox.TextProperty ? string.Empty : null });
            editor.SetBinding(UIElement.IsEnabledProperty, new Binding(nameof(FormField.IsEditable)));
            return editor;
        }

        /// <summary>The checked values, in a new list of the field's list type.</summary>
        private static IList Checked(FormField field, Panel panel)
        {
            var list = (IList)Activator.CreateInstance(ValueType(field));
            foreach (ToggleButton choice in panel.Children)
            {
                if (choice.IsChecked == true)
                {
                    list.Add(choice.Tag);
                }
            }
            return list;
        }

        private static string LabelOf(FormElement element, string key)
        {
            string label = string.IsNullOrEmpty(element.LabelText) ? key : element.LabelText;
            return (element as FormField)?.IsRequired == true ? label + " *" : label;
        }

        private static void Place(Grid grid, UIElement element, int row, int column)
        {
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            grid.Children.Add(element);
        }

        /// <summary>Value of the (dotted) property path of item; the item itself for an empty path.</summary>
        private static object Eval(object item, string path)
        {
            foreach (string part in string.IsNullOrEmpty(path) ? new string[0] : path.Split('.'))
            {
                item = item?.GetType().GetProperty(part)?.GetValue(item);
            }
            return item;
        }

        /// <summary>The given path; when empty and the items are dictionary entries, pairDefault ("Key" / "Value.Text").</summary>
        private static string PathOr(string path, object item, string pairDefault)
        {
            bool pair = item != null && item.GetType().IsGenericType && item.GetType().GetGenericTypeDefinition() == typeof(KeyValuePair<,>);
            return !string.IsNullOrEmpty(path) ? path : pair ? pairDefault : null;
        }

        /// <summary>Binds a combo path to the field's path property, defaulted by PathOr for the current items.</summary>
        private static MultiBinding PathBinding(string pathProperty, string pairDefault)
        {
            var binding = new MultiBinding { Converter = new PathDefault(pairDefault) };
            binding.Bindings.Add(new Binding(pathProperty));
            binding.Bindings.Add(new Binding(nameof(FormField.ComboItemsSource)));
            return binding;
        }

        /// <summary>A list of texts as lines of one text, and back (trimmed, blank lines dropped).</summary>
        private sealed class LinesConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value == null ? null : string.Join(Environment.NewLine, (IEnumerable<string>)value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return ((string)value ?? string.Empty).Split('\n').Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
            }
        }

        private sealed class PathDefault : IMultiValueConverter
        {
            private readonly string _pairDefault;

            public PathDefault(string pairDefault)
            {
                _pairDefault = pairDefault;
            }

            public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            {
                object first = (values[1] as IEnumerable)?.Cast<object>().FirstOrDefault();
                return PathOr(values[0] as string, first, _pairDefault) ?? string.Empty;
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
