// Part of the stand-in for the unavailable MCore framework.
using System.Windows.Controls;

namespace MCore.GuiElements.Form
{
    /// <summary>
    /// Labelled radio buttons for the FormField in its DataContext: one per item of ComboItemsSource,
    /// or per value of its enum type.
    /// </summary>
    public class FormRadioBox : ContentControl
    {
        public FormRadioBox()
        {
            Focusable = false;
            DataContextChanged += (s, e) => Content = FormLayout.FieldRow(DataContext, field => FormLayout.Choices(field, false));
        }
    }
}
