/*
 * Code-behind for two WPF category edit forms, which bind a FormGroup to their root element after
 * loading the markup. A value converter that turns a bool into a folder icon type.
 */
using System.Globalization;
using System.Windows.Controls;
using MCore.Icons;
using MCore.Model.FormElements;
using MCore.ValueConverters;

namespace MyParts.Pages
{
  public partial class EditPartCategoryForm : UserControl
  {
    public EditPartCategoryForm(FormGroup dataContext)
    {
      InitializeComponent();
      _layoutRoot.DataContext = dataContext;
    }
  }

  public partial class EditPartCategoryParameterForm : UserControl
  {
    public EditPartCategoryParameterForm(FormGroup dataContext)
    {
      InitializeComponent();
      _layoutRoot.DataContext = dataContext;
    }
  }

  /// <summary>
  /// Maps a bool to a font icon so that group items show a folder icon.
  /// </summary>
  public class IsGroupToIconConverter : BaseValueConverter<IsGroupToIconConverter>
  {
    public override object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
    {
      if (value is bool)
      {
        var aValue = (bool) value;
        // true gives FolderOpen and false gives Folder.
        return aValue ? FontIcon.FontIconType.FolderOpen : FontIcon.FontIconType.Folder;
      }

      // Null or any non-bool value yields the Empty icon instead of throwing.
      return FontIcon.FontIconType.Empty;
    }
  }
}
