/*
 * Hosts the manufacturer edit form by making the given FormGroup the layout root's data context,
 * so the XAML binds to its fields.
 */
using System.Windows.Controls;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.GuiElements.Form;

namespace MyParts.Pages;

/// <summary>
/// Interaction logic for EditManufacturerForm.xaml
/// </summary>
public partial class EditManufacturerForm : UserControl
{

  public EditManufacturerForm(FormGroup dataContext)
  {
    InitializeComponent();
    _layoutRoot.DataContext = dataContext;
  }

}
