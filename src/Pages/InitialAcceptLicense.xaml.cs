/*
 * Code-behind for a license-acceptance page. It turns the check and uncheck handlers of its button
 * into a LicenseAcceptedChanged event that carries true or false, and binds its markup to itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MCore.GuiElements.Common;
using MCore.Model.FormElements;
using MyParts.Model;
using log4net;
using MCore.Workspace;
using MCore.GuiElements.Util;
using MCore.ValueConverters;
using MCore.GuiElements;

namespace MyParts.Pages
{
	public partial class InitialAcceptLicense : UserControl
	{
		public InitialAcceptLicense()
		{
			InitializeComponent();
			_layoutRoot.DataContext = this;
		}

		public event LicenseAcceptedEventHandler LicenseAcceptedChanged;

		public delegate void LicenseAcceptedEventHandler(object sender, LicenseAcceptedEventArgs e);

		private void LicenseAcceptedButton_Checked(object sender, RoutedEventArgs e)
		{
			// The delegate is copied to a local so that a subscriber removed after the null check
			// cannot leave a null to invoke.
			var licenseAccepted = LicenseAcceptedChanged;
			if (licenseAccepted != null)
			{
				licenseAccepted(this, new LicenseAcceptedEventArgs(true));
			}
		}

		private void LicenseAcceptedButton_Unchecked(object sender, RoutedEventArgs e)
		{
			var licenseAccepted = LicenseAcceptedChanged;
			if (licenseAccepted != null)
			{
				licenseAccepted(this, new LicenseAcceptedEventArgs(false));
			}
		}
	}

	/// <summary>
	/// Carries the new acceptance state, fixed at construction.
	/// </summary>
	public class LicenseAcceptedEventArgs : EventArgs
	{
		public bool LicenseAccepted { get; }

		public LicenseAcceptedEventArgs(bool licenseAccepted)
		{
			this.LicenseAccepted = licenseAccepted;
		}
	}
}
