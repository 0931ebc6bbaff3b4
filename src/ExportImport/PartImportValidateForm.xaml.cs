/*
 * Lets the user review imported parts in a category tree; choosing an ImportPart swaps a new
 * PartImportEditForm into PartEditFormContainer. The previous editor is detached first, with its
 * Loaded handler removed and its form groups cleared. The new editor's errors are cleared when it
 * is created, and Validate runs from its Loaded event once it is in the visual tree.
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
    public partial class PartImportValidatePartForm : UserControl
    {
        public PartImportValidatePartForm(ImportPartCategoryRoot importPartCategoryRoot)
        {
            this.InitializeComponent();
            // The layout binds to the control itself, not to a view-model.
            _layoutRoot.DataContext = this;

            PartCategoryTreeView.Loaded += (s, o) =>
            {
                var importPartCategoryRoots = new List<ImportPartCategoryRoot>() { importPartCategoryRoot };
                PartCategoryTreeView.ItemsSource = importPartCategoryRoots;
            };
        }

        private void PartCategoryTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var oldPartForm = PartEditFormContainer.Content as PartImportEditForm;
            if (oldPartForm != null)
            {
                // Removed so the discarded form no longer holds a handler pointing back at this
                // control.
                oldPartForm.Loaded -= NewPartForm_Loaded;

                oldPartForm.PartParametersFormGroup = null;
                oldPartForm.DataContext = null;
            }

            // The container is emptied even when the new selection is not an ImportPart, such as a
            // category node, or has no form group, leaving no editor shown.
            PartEditFormContainer.Content = null;
            var importPart = e.NewValue as ImportPart;
            if (importPart != null)
            {
                var formGroup = importPart.PartFormGroup;
                if (formGroup != null)
                {
                    // Stale errors are cleared here; fresh ones come from Validate when the form
                    // loads.
                    formGroup.ClearValidationErrors();
                    PartImportEditForm partForm = new PartImportEditForm()
                    {
                        DataContext = formGroup,
                        PartParametersFormGroup = importPart.PartParametersFormGroup
                    };

                    partForm.Loaded += NewPartForm_Loaded;
                    PartEditFormContainer.Content = partForm;
                }
            }
        }

        private void NewPartForm_Loaded(object sender, RoutedEventArgs e)
        {
            var partForm = sender as PartImportEditForm;
            if (partForm != null)
            {
                var formGroup = partForm.DataContext as FormGroup;
                if (formGroup != null)
                {
                    formGroup.Validate();
                }
            }
        }
    }
}
