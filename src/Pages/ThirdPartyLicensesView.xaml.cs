/*
 * Shows the third-party licenses view and opens a link's URL, taken from the clicked element's
 * Tag.
 */
using MCore.Utils;
using System.Windows;
using System.Windows.Controls;

namespace MyParts.Pages
{
    public partial class ThirdPartyLicensesView : UserControl
    {
        public ThirdPartyLicensesView()
        {
            InitializeComponent();
        }

        private void OpenLink(object sender, RoutedEventArgs e)
        {
            // If the sender is not a FrameworkElement, or its Tag is not a string, url is null.
            string url = (sender as FrameworkElement)?.Tag as string;
            DispatcherUtil.OpenExternalUrl(url);
        }
    }
}
