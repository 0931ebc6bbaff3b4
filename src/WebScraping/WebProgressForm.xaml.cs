/*
 * User control that displays the WebProgress items supplied through the SearchProgresses
 * dependency property.
 */
using MCore.Utils;
using log4net;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace MyParts.WebScraping {
    public partial class WebProgressForm : System.Windows.Controls.UserControl {

        public WebProgressForm() {
            this.InitializeComponent();
            // Binding the layout root to the control lets its XAML bind to SearchProgresses
            // directly. The control's own DataContext is still inherited from its parent.
            _layoutRoot.DataContext = this;
        }

        public static readonly DependencyProperty SearchProgressesProperty = DependencyProperty.Register(
            "SearchProgresses", typeof(List<WebProgress>), typeof(WebProgressForm), new PropertyMetadata());

        public List<WebProgress> SearchProgresses {
            get { return GetValue(SearchProgressesProperty) as List<WebProgress>; }
            set { SetValue(SearchProgressesProperty, value); }
        }
    }
}
