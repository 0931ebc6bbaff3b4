using MCore.Gui;
using MCore.Gui.DataBound.Search;
using MCore.Gui.DataBound.Search.SearchTreeView;
using MCore.GuiElements.Common;
using MCore.GuiElements.Form;
using MCore.Gui.WindowsManagement;
using MCore.Model;
using MCore.Model.FormElements;
using MCore.Util;
using System.Windows;
using System.Windows.Controls;
using static MCore.Gui.DataBound.Search.SearchDataPresenter;
using System.Collections.Generic;
using MyParts.Gui;
using MyParts.Model.StorageLocation;

namespace MyParts.ExportImport
{
    public partial class PartImportValidatePackageForm : UserControl
    {
        public PartImportValidatePackageForm(List<ImportPartPackage> partPackages)
        {
            this.InitializeComponent();
            _layoutRoot.DataContext = this;

            // As in the other validate forms, the list is bound on load and shown without copying.
            PartPackageItemsControl.Loaded += (s, o) =>
            {
                PartPackageItemsControl.ItemsSource = partPackages;
            };
        }
    }
}
