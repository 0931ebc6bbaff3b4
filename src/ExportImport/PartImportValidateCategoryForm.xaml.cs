/*
 * Shows the import's category tree in a validation step, with the given FormGroup as the layout
 * root's data context.
 */
using MCore.Gui;
using MCore.Gui.DataBound.Search;
using MCore.GuiElements.Common;
using MCore.GuiElements.Form;
using MCore.Model;
using MCore.Model.FormElements;
using System.Windows;
using System.Windows.Controls;
using static MCore.Gui.DataBound.Search.SearchDataPresenter;
using System.Collections.Generic;

namespace MyParts.ExportImport
{
    public partial class PartImportValidateCategoryForm : UserControl
    {
        public PartImportValidateCategoryForm(ImportPartCategoryRoot importPartCategoryRoot, FormGroup dataContext)
        {
            this.InitializeComponent();
            _layoutRoot.DataContext = dataContext;

            // The single root is wrapped in a list because ItemsSource takes a collection; the
            // handler runs on every Loaded event and assigns a fresh list each time.
            PartCategoryTreeView.Loaded += (s, o) =>
            {
                PartCategoryTreeView.ItemsSource = new List<ImportPartCategoryRoot>() { importPartCategoryRoot };
            };

        }
    }
}
