// Part of the stand-in for the unavailable MCore framework.
using System.Windows.Controls;

namespace MCore.GuiElements.Form
{
    /// <summary>Labelled date picker for the FormField&lt;DateTime?&gt; in its DataContext (date format from the element's Language).</summary>
    public class FormDatePicker : ContentControl
    {
        public FormDatePicker()
        {
            Focusable = false;
            DataContextChanged += (s, e) => Content = FormLayout.FieldRow(DataContext, FormLayout.DateEditor);
        }
    }
}
