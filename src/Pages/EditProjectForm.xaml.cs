/*
 * Code-behind for a form that edits a project. It takes its bound data from a FormGroup and
 * exposes a base-directory string as a dependency property.
 */
using log4net;
using MCore.GuiElements.Common;
using MCore.GuiElements.Form;
using MCore.GuiElements.Util;
using MCore.Model.FormElements;
using MCore.Model;
using MCore.ValueConverters;
using MCore.Workspace;
using MyParts.Model;
using System.Windows;
using System.Windows.Controls;

namespace MyParts.Pages
{
	public partial class EditProjectForm : UserControl
	{

		public EditProjectForm(FormGroup dataContext)
		{
			InitializeComponent();
			// The data context is set on the inner root rather than on the control, so the control
			// itself stays bindable from outside.
			_layoutRoot.DataContext = dataContext;
		}

		public string ProjectImageBaseDir
		{
			get { return (string)GetValue(ProjectImageBaseDirProperty); }
			set { SetValue(ProjectImageBaseDirProperty, value); }
		}

		/// <summary>
		/// Defaults to null until a binding or caller sets it.
		/// </summary>
		public static readonly DependencyProperty ProjectImageBaseDirProperty =
			DependencyProperty.Register("ProjectImageBaseDir", typeof(string), typeof(EditProjectForm), new PropertyMetadata(null));
	}
}
