/*
 * Shows a manufacturer's details bound to a FormGroup. It exposes the logo and IC logo paths as
 * dependency properties for the XAML, and a link button opens the URL passed in at construction.
 */
using System.Windows;
using System.Windows.Controls;
using MCore.Model.FormElements;
using MCore.Utils;
using MCore.GuiElements.Common;

namespace MyParts.Pages;

/// <summary>
/// Interaction logic for ManufacturerDetailsView.xaml
/// </summary>
public partial class ManufacturerDetailsView : UserControl
{
  private string _url;

  public ManufacturerDetailsView(FormGroup dataContext, string? url)
  {
    InitializeComponent();
    _layoutRoot.DataContext = dataContext;
    // The URL may be null and is used only by the link button's click handler.
    _url = url;
  }


  /// <summary>
  /// Registered with a null default, so LogoPath reads null until a caller sets it.
  /// </summary>
  public static readonly DependencyProperty LogoPathProperty =
    DependencyProperty.Register("LogoPath", typeof(string), typeof(ManufacturerDetailsView), new PropertyMetadata(null));

  public string LogoPath
  {
    get { return GetValue(LogoPathProperty) as string; }
    set { SetValue(LogoPathProperty, value); }
  }


  public static readonly DependencyProperty ICLogoPathProperty =
    DependencyProperty.Register("ICLogoPath", typeof(string), typeof(ManufacturerDetailsView), new PropertyMetadata(null));

  public string ICLogoPath
  {
    get { return GetValue(ICLogoPathProperty) as string; }
    set { SetValue(ICLogoPathProperty, value); }
  }


  private void OpenLinkButton_Click(object sender, RoutedEventArgs e)
  {
    DispatcherUtil.OpenExternalUrl(_url);
  }

}
