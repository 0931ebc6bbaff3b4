/*
 * Lists imported manufacturers for a validation step; the layout root binds to the control itself,
 * and the list goes to PartManufacturerItemsControl when that control loads.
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
    public partial class PartImportValidateManufacturerForm : UserControl
    {
        public PartImportValidateManufacturerForm(List<ImportPartManufacturer> partManufacturers)
        {
            this.InitializeComponent();
            _layoutRoot.DataContext = this;

            PartManufacturerItemsControl.Loaded += (s, o) =>
            {
                // The caller's list itself becomes the source; no copy is made.
                PartManufacturerItemsControl.ItemsSource = partManufacturers;
            };
        }
    }
}
