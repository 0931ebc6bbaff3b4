/*
 * Code-behind for two WPF edit forms, each binding a given FormGroup to its root element.
 */
using System.Windows.Controls;
using MCore.Model.FormElements;

namespace MyParts.Pages
{
  public partial class EditPackageForm : UserControl
  {
    public EditPackageForm(FormGroup dataContext)
    {
      InitializeComponent();
      // _layoutRoot is created by InitializeComponent, so this assignment has to follow that call.
      _layoutRoot.DataContext = dataContext;
    }
  }

  public partial class EditPackageCategoryForm : UserControl
  {
    public EditPackageCategoryForm(FormGroup dataContext)
    {
      InitializeComponent();
      _layoutRoot.DataContext = dataContext;
    }
  }
}
