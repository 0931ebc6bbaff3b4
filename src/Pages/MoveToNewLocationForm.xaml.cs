/*
 * Code-behind for the move-to-new-location form, which binds its layout root to the form group
 * passed in and leaves the fields to the XAML bindings.
 */
using System.Windows.Controls;
using MCore.Model.FormElements;

namespace MyParts.Pages
{
    /// <summary>
    /// Interaction logic for MoveToNewLocationForm.xaml
    /// </summary>
    public partial class MoveToNewLocationForm : UserControl
    {
		public MoveToNewLocationForm(FormGroup dataContext)
		{
			this.InitializeComponent();
			this._layoutRoot.DataContext = dataContext;
		}
	}
}
