/*
 * Code-behind for the licenses page, whose link elements share one click handler that opens the
 * URL stored in the sender's Tag.
 */
using MCore.Utils;
using System.Windows;
using System.Windows.Controls;

namespace MyParts.Pages
{
	/// <summary>
	/// Interaction logic for ApplicationLicensesView.xaml
	/// </summary>
	public partial class ApplicationLicensesView : UserControl
	{
		public ApplicationLicensesView()
		{
			this.InitializeComponent();
		}

		private void OpenLink(object sender, RoutedEventArgs e)
		{
			DispatcherUtil.OpenExternalUrl((sender as FrameworkElement)?.Tag as string);
		}
	}
}
