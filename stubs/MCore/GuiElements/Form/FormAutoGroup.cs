// Part of the stand-in for the unavailable MCore framework.
using System.Windows;
using System.Windows.Controls;
using MCore.GuiElements.Util;
using MCore.Model.FormElements;

namespace MCore.GuiElements.Form
{
    /// <summary>
    /// Edit form built from the FormGroup in its DataContext: one labelled row per element, with an
    /// editor for its value type (text or number, enum or list combo, check box, date, check list,
    /// nested group side by side).
    /// </summary>
    public class FormAutoGroup : ContentControl
    {
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly), typeof(bool), typeof(FormAutoGroup), new PropertyMetadata(false, (d, e) => ((FormAutoGroup)d).Build()));

        public static readonly DependencyProperty LabelPositionProperty = DependencyProperty.Register(
            nameof(LabelPosition), typeof(GuiUtil.LabelPositions), typeof(FormAutoGroup),
            new PropertyMetadata(GuiUtil.LabelPositions.Left, (d, e) => ((FormAutoGroup)d).Build()));

        public FormAutoGroup()
        {
            Focusable = false;
            DataContextChanged += (s, e) => Build();
        }

        /// <summary>All editors read-only.</summary>
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>Labels left of or above the editors.</summary>
        public GuiUtil.LabelPositions LabelPosition
        {
            get => (GuiUtil.LabelPositions)GetValue(LabelPositionProperty);
            set => SetValue(LabelPositionProperty, value);
        }

        private void Build()
        {
            var panel = new StackPanel { IsEnabled = !IsReadOnly };
            if (DataContext is FormGroup group)
            {
                foreach (var pair in group.Properties)
                {
                    FrameworkElement editor = FormLayout.Editor(pair.Value);
                    if (editor != null)
                    {
                        panel.Children.Add(FormLayout.Row(pair.Value, pair.Key, editor, LabelPosition));
                    }
                }
            }
            Content = panel;
        }
    }
}
