/*
 * Code-behind for the part-storage edit form: the given form group becomes the layout root's data
 * context, and a PackageImagePath dependency property lets a package image path be set or bound on
 * the control.
 */
using System.Windows;
using System.Windows.Controls;
using MCore.Model.FormElements;

namespace MyParts.Pages
{
    /// <summary>
    /// Interaction logic for EditPartStorageForm.xaml
    /// </summary>
    public partial class EditPartStorageForm : UserControl
    {
		/// <summary>
		/// Registered without metadata, so its default is null and no change callback runs.
		/// </summary>
		public static readonly DependencyProperty PackageImagePathProperty = DependencyProperty.Register("PackageImagePath", typeof(string), typeof(EditPartStorageForm));

		public EditPartStorageForm(FormGroup dataContext)
		{
			this.InitializeComponent();
			this._layoutRoot.DataContext = dataContext;
		}

		public string PackageImagePath
		{
			get
			{
				return this.GetValue(PackageImagePathProperty) as string;
			}
			set
			{
				this.SetValue(PackageImagePathProperty, value);
			}
		}
	}
}
