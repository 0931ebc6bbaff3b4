/*
 * Code-behind for an empty placeholder page; it only loads its markup.
 */
using log4net;
using MCore.GuiElements;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using MCore.ValueConverters;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace MyParts.Pages
{
	/// <summary>
	/// Interaction logic for EmptyPage.xaml
	/// </summary>
	public partial class EmptyPage : UserControl
	{
		/// <summary>
		/// A logger for this type, created once and shared by all instances.
		/// </summary>
		private static readonly IGuiLog Log = GuiLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public EmptyPage()
		{
			InitializeComponent();
		}
	}
}
