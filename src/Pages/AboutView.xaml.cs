/*
 * Code-behind for the about page: it selects a requested tab once the layout has loaded, seeds an
 * image renderer with random drops when the about tab is the one shown, adds a stronger drop
 * wherever the mouse moves over the image, and sends its buttons to email composition, external
 * links or the donation tab.
 */
using MCore.GuiElements.Common;
using MCore.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MyParts.Pages
{
	/// <summary>
	/// Interaction logic for AboutView.xaml
	/// </summary>
	public partial class AboutView : UserControl
	{
		public static readonly string EMAIL_ADDRESS = "feedback@mailbox.example";
		/// <summary>
		/// Created at the end of the constructor, after the Loaded handler is attached; the handler
		/// reads this field only when Loaded fires, and by then it is already set.
		/// </summary>
		private AboutImageRenderer renderer;

		public AboutView(string selectedTab)
		{
			this.InitializeComponent();
			this._layoutRoot.Loaded += (s, o) =>
			{
				if (selectedTab != null)
				{
					this._layoutRoot.SelectTabById(selectedTab);
				}
				// A null tab keeps the default selection and still counts as the about tab, so the
				// startup drops are placed in that case too.
				if (selectedTab == null || "About".Equals(selectedTab))
				{
					int dropCount = 15;
					Random rand = new Random();
					for (int j = 0; j < dropCount; j++)
					{
						// rand.Next(160) yields 0 to 159, so x falls in 20..179; rand.Next(280)
						// puts y in 20..299.
						renderer.PutDrop(20 + rand.Next(160), 20 + rand.Next(280), 50);
					}
				}
			};

			this.renderer = new AboutImageRenderer(AboutImage, "pack://application:,,,/Images/about.png");
		}

		private void FeedbackButton_Click(object sender, RoutedEventArgs e)
		{
			DispatcherUtil.SendEmail(EMAIL_ADDRESS, "[Feedback] MyElecParts", "Hi,\n\r\n\rAdd your feedback, opinion or ideas here ...\n\r\n\rBest regards,\n\rYour name");
		}

		private void TranslateButton_Click(object sender, RoutedEventArgs e)
		{
			DispatcherUtil.SendEmail(EMAIL_ADDRESS, "[Translation] MyElecParts: Translation to ... language", "Hi,\n\r\n\rI can support you to translate your MyElecParts app to ... language.\n\r\n\rBest regards,\n\rYour name");
		}

		private void DonationButton_Click(object sender, RoutedEventArgs e)
		{
			this._layoutRoot.SelectTabById("Donation");
		}

		private void BuyACaffeeButton_Click(object sender, RoutedEventArgs e)
		{
			// The target comes from the clicked element's Tag; a sender that is not a
			// FrameworkElement, or a Tag that is not a string, passes null.
			DispatcherUtil.OpenExternalUrl((sender as FrameworkElement)?.Tag as string);
		}

		private void AboutImage_MouseMove(object sender, MouseEventArgs e)
		{
			Point point = e.GetPosition(AboutImage);
			// Position is relative to the image and truncated to int; the strength of 100 is twice
			// the 50 used for the startup drops.
			renderer.PutDrop((int)point.X, (int)point.Y, 100);
		}

		private void VisitHomepageButton_Click(object sender, RoutedEventArgs e)
		{
			DispatcherUtil.OpenExternalUrl("https://www.parts-homepage.example/");
		}
	}
}
