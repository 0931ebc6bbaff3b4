/*
 * Code-behind for the first-run language selection view, bound to the FormGroup it is given.
 */
using System.Windows.Controls;
using MCore.GuiElements.Common;
using MCore.Model.FormElements;
using MyParts.Model;
using log4net;
using MCore.GuiElements.Util;
using MCore.Utils;
using MCore.Workspace;

namespace MyParts.Pages
{
	public partial class InitialSelectLanguageView : UserControl
	{
		public InitialSelectLanguageView(FormGroup dataContext)
		{
			this.InitializeComponent();
			_layoutRoot.DataContext = dataContext;
		}
	}
}
