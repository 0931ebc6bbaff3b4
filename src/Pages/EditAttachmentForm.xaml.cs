using MCore.Model.FormElements;
using System.Windows;
using System.Windows.Controls;


namespace MyParts.Pages
{
    /// <summary>
    /// The form for editing an attachment.
    /// </summary>
    public partial class EditAttachmentForm : UserControl
    {
        /// <summary>
        /// Creates the form for editing an attachment.
        /// </summary>
        public EditAttachmentForm(FormGroup dataContext)
        {
            InitializeComponent();
            // The form's fields bind to the passed FormGroup through the layout root's data
            // context.
            _layoutRoot.DataContext = dataContext;
        }
    }
}
