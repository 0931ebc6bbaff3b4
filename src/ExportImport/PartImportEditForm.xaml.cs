using MCore;
using MCore.DataAccess;
using MCore.Gui.DataBound;
using MCore.Gui.DataBound.List;
using MCore.Gui.DataBound.Search;
using MCore.Gui.DataBound.Search.SearchTreeView;
using MCore.Gui;
using MCore.Gui.Localization;
using MCore.Model;
using MCore.Model.FormElements;
using MCore.Model.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static MCore.GuiElements.Form.FormAutoGroup;
using MyParts.Model.Part;
using MyParts.Model.Category;
using MyParts.Model.StorageLocation;
using MyParts.Model.Package;
using MyParts.Model.Manufacturer;

namespace MyParts.ExportImport
{
    public partial class PartImportEditForm : UserControl
    {
        private FormGroup _partParametersFormGroup = null;

        public PartImportEditForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The parameters group binds to the auto group alone, apart from the form's DataContext;
        /// setting null clears that binding.
        /// </summary>
        public FormGroup PartParametersFormGroup
        {
            get
            {
                return _partParametersFormGroup;
            }
            set
            {
                _partParametersFormGroup = value;
                PartParametersAutoGroup.DataContext = value;
            }
        }
    }
}
