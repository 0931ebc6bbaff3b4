/*
 * Code-behind for a part-editing control: its DataContext holds the part's form group, and a
 * separate parameters group is pushed through a property into the PartParametersAutoGroup element.
 */
using MCore;
using MCore.Gui.DataBound;
using MCore.Gui.DataBound.Search;
using MCore.Gui;
using MCore.Model;
using MCore.Model.FormElements;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static MCore.GuiElements.Form.FormAutoGroup;

namespace MyParts.ExportImport
{
    public partial class PartImportEditForm : UserControl
    {
        private FormGroup _partParametersFormGroup = null;

        public PartImportEditForm()
        {
            this.InitializeComponent();
        }

        public FormGroup PartParametersFormGroup
        {
            get
            {
                return _partParametersFormGroup;
            }
            set
            {
                _partParametersFormGroup = value;
                // Only this setter hands the parameters group to the auto-group, so assign the
                // property rather than the field; assigning null detaches it.
                PartParametersAutoGroup.DataContext = value;
            }
        }
    }
}
