/*
 * Lists imported storage locations for a validation step; the layout root binds to the control
 * itself, and the list goes to PartStorageLocationItemsControl when that control loads.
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
    public partial class PartImportValidateStorageLocationForm : UserControl
    {
        public PartImportValidateStorageLocationForm(List<ImportPartStorageLocation> partStorageLocations)
        {
            this.InitializeComponent();
            _layoutRoot.DataContext = this;

            PartStorageLocationItemsControl.Loaded += (s, o) =>
            {
                // The caller's list instance is assigned directly, not copied.
                PartStorageLocationItemsControl.ItemsSource = partStorageLocations;
            };
        }
    }
}
