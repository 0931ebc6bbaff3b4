/*
 * Builds the part-export form: the layout root binds to the given form group, and the category
 * tree lists the given part categories.
 */
using MCore.Model.FormElements;
using MyParts.Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace MyParts.ExportImport
{
    /// <summary>
    /// Interaction logic for PartExportForm.xaml
    /// </summary>
    public partial class PartExportForm : UserControl
    {
        public PartExportForm(List<PartCategory> partCategories, FormGroup dataContext)
        {
            InitializeComponent();

            _layoutRoot.DataContext = dataContext;

            // The categories are assigned to the tree only after it has loaded, not directly in
            // the constructor.
            PartCategoryTreeView.Loaded += (s, o) =>
            {
                PartCategoryTreeView.ItemsSource = partCategories;
            };
        }
    }
}
