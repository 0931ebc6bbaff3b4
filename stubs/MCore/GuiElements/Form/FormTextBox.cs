// Part of the stand-in for the unavailable MCore framework.
using System.Windows.Controls;

namespace MCore.GuiElements.Form
{
    /// <summary>Labelled text box for the FormField in its DataContext (numbers formatted with the element's Language).</summary>
    public class FormTextBox : ContentControl
    {
        public FormTextBox()
        {
            Focusable = false;
            DataContextChanged += (s, e) => Content = FormLayout.FieldRow(DataContext, FormLayout.TextEditor);
        }
    }
}
