// Part of the stand-in for the unavailable MCore framework.
using System.Windows.Controls;

namespace MCore.GuiElements.Form
{
    /// <summary>
    /// Labelled check list for the list-valued FormField in its DataContext: one check box per item of
    /// ComboItemsSource; the value is the list of the checked items' values.
    /// </summary>
    public class FormCheckListBox : ContentControl
    {
        public FormCheckListBox()
        {
            Focusable = false;
            DataContextChanged += (s, e) => Content = FormLayout.FieldRow(DataContext, field => FormLayout.Choices(field, true));
        }
    }
}
