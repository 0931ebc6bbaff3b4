/*
 * Code-behind for the release-note content of the update dialog; the markup binds to the view
 * itself.
 */
using System.Windows;
using System.Windows.Controls;
using MCore.Utils;
using MyParts.Model;
using MCore.GuiElements;
using MCore.Workspace;
using MCore.Model;
using log4net;
using MCore.ValueConverters;
using MyParts.WebScraping;
using MCore.GuiElements.Util;
using HtmlAgilityPack;

namespace MyParts.Pages
{
	public partial class UpdateReleaseNoteView : UserControl
	{
		/// <summary>
		/// Plain properties with no change notification, so they must be set before the view is
		/// bound, as UpdateUtil does in an object initializer.
		/// </summary>
		public string ReleaseTitle { get; set; }
		public string ReleaseNote { get; set; }

		public UpdateReleaseNoteView()
		{
			InitializeComponent();
			_layoutRoot.DataContext = this;
		}
	}
}
