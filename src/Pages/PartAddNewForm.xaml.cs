/*
 * Shows a new-part form whose layout root binds to the FormGroup the caller passes in.
 */
using System.Windows;
using System.Windows.Controls;

using MCore.Model.FormElements;

namespace MyParts.Pages
{
    /// <summary>
    /// Interaction logic for PartAddNewForm.xaml
    /// </summary>
    public partial class PartAddNewForm : UserControl
    {
        public PartAddNewForm(FormGroup dataContext)
        {
            InitializeComponent();
            // InitializeComponent must run first, as it creates _layoutRoot.
            _layoutRoot.DataContext = dataContext;
        }
    }
}
