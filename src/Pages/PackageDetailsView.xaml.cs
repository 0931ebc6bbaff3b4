using System.Windows;
using System.Windows.Controls;

using MCore.GuiElements.Util;
using MCore.Model.FormElements;

namespace MyParts.Pages
{
    /// <summary>
    /// Interaction logic for PackageDetailsView.xaml
    /// </summary>
    public partial class PackageDetailsView : UserControl
    {
        /// <summary>
        /// The form group is bound to the layout root only, so the control's own DataContext stays
        /// free for bindings to its dependency properties such as Package.
        /// </summary>
        public PackageDetailsView(FormGroup dataContext)
        {
            InitializeComponent();
            _layoutRoot.DataContext = dataContext;
        }

        /// <summary>
        /// Logger instance for this class.
        /// </summary>
        private static readonly IGuiLog Log = GuiLog.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Contains the Package of current detail view or null if no package is loaded.
        /// </summary>
        public static readonly DependencyProperty PackageProperty =
            DependencyProperty.Register("Package", typeof(Model.Package), typeof(PackageDetailsView));
        public Model.Package Package
        {
            // The "as" cast returns null when nothing is loaded, so callers must allow for a null
            // package.
            get { return GetValue(PackageProperty) as Model.Package; }
            set { SetValue(PackageProperty, value); }
        }

        /// <summary>
        /// Contains the package image path for current detail view or null if no package image is loaded.
        /// </summary>
        public static readonly DependencyProperty PackageImagePathProperty =
            DependencyProperty.Register("PackageImagePath", typeof(string), typeof(PackageDetailsView));
        /// <summary>
        /// Bound by the view's XAML. It stays null until the owner sets it.
        /// </summary>
        public string PackageImagePath
        {
            get { return GetValue(PackageImagePathProperty) as string; }
            set { SetValue(PackageImagePathProperty, value); }
        }

        private void ShowPackageDimensionDrawingButton_Click(object sender, RoutedEventArgs e) 
        {
            Log.Info("Show Package dimension drawing button clicked.");
            // Package may be null here, because this handler does not check it before passing it
            // on.
            PageUtil.ShowPackageDimensionDrawing(Package);
        }
    }
}
