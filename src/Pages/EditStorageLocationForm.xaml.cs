/*
 * Code-behind for the storage-location edit form, which binds its layout root to the form group
 * passed in and leaves the fields to the XAML bindings.
 */
using System.Windows.Controls;
using MCore.Model.FormElements;

namespace MyParts.Pages
{
    /// <summary>
    /// Interaction logic for EditStorageLocationForm.xaml
    /// </summary>
    public partial class EditStorageLocationForm : UserControl
    {
		public EditStorageLocationForm(FormGroup dataContext)
		{
			this.InitializeComponent();
			this._layoutRoot.DataContext = dataContext;
		}
	}
}
