using MCore.GuiElements.Util;
using MCore.Model.FormElements;
using MCore.GuiElements.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MCore.GuiElements;
using MCore.Workspace;

namespace MyParts.Pages
{
    /// <summary>
    /// Interaction logic for PartDetailsForm.xaml
    /// </summary>
    public partial class PartDetailsForm : UserControl
    {
        public PartDetailsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Logger instance for this class.
        /// </summary>
        private static readonly IGuiLog Log = GuiLog.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The property is registered under the name "TabControl" and not "TabItem", so XAML
        /// bindings and styles must use "TabControl". Renaming either breaks bindings that use the
        /// registered name.
        /// </summary>
        public static readonly DependencyProperty TabItemProperty =
            DependencyProperty.Register("TabControl", typeof(MSimpleTabItem), typeof(PartDetailsForm));
        public MSimpleTabItem TabItem
        {
            get { return GetValue(TabItemProperty) as MSimpleTabItem; }
            set { SetValue(TabItemProperty, value); }
        }

        /// <summary>
        /// Defaults to false, so the form is editable unless the owner sets it. The getter's
        /// unboxing cast relies on this non-null default.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(PartDetailsForm), new PropertyMetadata(false));
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Contains the Package of current detail view or null if no package is loaded.
        /// </summary>
        public static readonly DependencyProperty PackageProperty =
            DependencyProperty.Register("Package", typeof(Model.Package), typeof(PartDetailsForm));
        public Model.Package Package
        {
            get { return GetValue(PackageProperty) as Model.Package; }
            set { SetValue(PackageProperty, value); }
        }

        /// <summary>
        /// Contains the Manufacturer of current detail view or null if no manufacturer is loaded.
        /// </summary>
        public static readonly DependencyProperty ManufacturerProperty =
            DependencyProperty.Register("Manufacturer", typeof(Model.Manufacturer), typeof(PartDetailsForm));
        public Model.Manufacturer Manufacturer
        {
            get { return GetValue(ManufacturerProperty) as Model.Manufacturer; }
            set { SetValue(ManufacturerProperty, value); }
        }

        /// <summary>
        /// Contains the manufacturer logo image path for current detail view or null if no manufacturer logo image is loaded.
        /// </summary>
        public static readonly DependencyProperty ManufacturerLogoPathProperty =
            DependencyProperty.Register("ManufacturerLogoPath", typeof(string), typeof(PartDetailsForm));
        public string ManufacturerLogoPath
        {
            get { return GetValue(ManufacturerLogoPathProperty) as string; }
            set { SetValue(ManufacturerLogoPathProperty, value); }
        }

        /// <summary>
        /// Like ManufacturerLogoPath, this is null until the owner sets it.
        /// </summary>
        public static readonly DependencyProperty ManufacturerICLogoPathProperty =
            DependencyProperty.Register("ManufacturerICLogoPath", typeof(string), typeof(PartDetailsForm));
        public string ManufacturerICLogoPath
        {
            get { return GetValue(ManufacturerICLogoPathProperty) as string; }
            set { SetValue(ManufacturerICLogoPathProperty, value); }
        }

        /// <summary>
        /// Contains the package image path for current detail view or null if no package image is loaded.
        /// </summary>
        public static readonly DependencyProperty PackageImagePathProperty =
            DependencyProperty.Register("PackageImagePath", typeof(string), typeof(PartDetailsForm));
        public string PackageImagePath
        {
            get { return GetValue(PackageImagePathProperty) as string; }
            set { SetValue(PackageImagePathProperty, value); }
        }

        /// <summary>
        /// Contains the package dimension drawing path for current detail view or null if no package dimension drawing is loaded.
        /// </summary>
        public static readonly DependencyProperty PackageDimensionDrawingPathProperty =
            DependencyProperty.Register("PackageDimensionDrawingPath", typeof(string), typeof(PartDetailsForm));
        public string PackageDimensionDrawingPath
        {
            get { return GetValue(PackageDimensionDrawingPathProperty) as string; }
            set { SetValue(PackageDimensionDrawingPathProperty, value); }
        }

        /// <summary>
        /// Is called if the package image is clicked (left mouse button).
        /// Shows details of the part package.
        /// </summary>
        private void PackageImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Log.Info("Show package details clicked.");
            // Unlike the manufacturer logo handler, this one does not check for null, so a null
            // package is passed on.
            PageUtil.ShowPackageDetailsDialog(Package);
        }

        private void ManufacturerLogoImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With no manufacturer loaded, a click on the logo does nothing and nothing is logged.
            if (Manufacturer != null) 
            {
                Log.Info("Show manufacturer details clicked.");
                PageUtil.ShowManufacturerDetailsDialog(Manufacturer);
            }
        }

        private void ShowPackageDimensionDrawingButton_Click(object sender, RoutedEventArgs e) 
        {
            Log.Info("Show package dimension drawing clicked.");
            PageUtil.ShowPackageDimensionDrawing(Package);
        }

        private void AddManufacturerButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add new manufacturer clicked.");
            // In this case start with an "Add new Manufacturer dialog"
            string input = ManufacturersTabItem.INPUT_OPEN_ADD_MANUFACTURER_DIALOG;
            // Show new Manufacturers tab item and "hide" the part input TabItem (do not close!).
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_MANUFACTURERS, input, true, false);
        }

        private void AddPackageButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add new package clicked.");

            // Set item input data.
            TabInputAddPackage input = new TabInputAddPackage();
            // Preset new package with mounting and preset current package category if any.
            FormGroup part = DataContext as FormGroup;
            // The DataContext is read here, not the layout root, so the presets only apply when
            // the control's own DataContext is a FormGroup. Otherwise the packages tab opens with
            // an empty input.
            if (part != null)
            {
                // The indexer is called before the "?." operator, so a missing "Mounting" or
                // "PackageCategoryID" key is not covered by it. Only a value that is not a
                // FormField yields null.
                input.Mount = (part.Properties["Mounting"] as FormField)?.GetValue();
                input.PackageCategoryId = (part.Properties["PackageCategoryID"] as FormField)?.GetValue();
            }
            // Show new packages tab item and "hide" the part input TabItem (do not close!).
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PACKAGES, input, true, false);
        }

        /// <summary>
        /// Is called if the add new storage location button is clicked.
        /// 
        /// Shows the storage location tab item (if not already visible)
        /// and triggers the input field for a new storage location to
        /// be shown.
        /// </summary>
        private void AddStorageLocationButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add new storage location clicked.");
            // In this case start with an "Add new storage location dialog"
            TabInputStorageLocations input = new TabInputStorageLocations { Command = "ShowAddStorageLocationDialog" };
            // Show new storage locations tab item and "hide" the part input TabItem (do not close!).
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_STORAGE_LOCATIONS, input, true, false);
        }

        private void GoToStorageLocationButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Go to storage location clicked.");
            // In this case start with a "Show/Select storage location in tree" command.
            TabInputStorageLocations input = new TabInputStorageLocations 
            {
                Command = "SelectStorageLocation",
                // Preset preview selected storage location in tree view.
                StorageLocationId = (DataContext as FormGroup)?.GetFieldValue("StorageLocationID")
            };            
            // Show new storage locations tab item and "hide" the part input TabItem (do not close!).
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_STORAGE_LOCATIONS, input, true, false);
        }

    }
}
