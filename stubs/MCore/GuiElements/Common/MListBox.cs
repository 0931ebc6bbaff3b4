// Part of the stand-in for the unavailable MCore framework: list box with a bindable multi-selection.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MCore.GuiElements.Common
{
    /// <summary>
    /// ListBox whose selection can be bound (BindableSelectedItems, two-way) and that can show a "Select all" box.
    /// </summary>
    public class MListBox : ListBox
    {
        public static readonly DependencyProperty BindableSelectedItemsProperty = DependencyProperty.Register(
            nameof(BindableSelectedItems), typeof(IEnumerable), typeof(MListBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((MListBox)d).SelectFromBound()));

        private readonly CheckBox selectAll = new CheckBox
        {
            Content = "Select all",
            Margin = new Thickness(4, 2, 4, 2),
            Visibility = Visibility.Collapsed
        };
        private bool syncing;

        public MListBox()
        {
            selectAll.Click += (s, e) =>
            {
                if (selectAll.IsChecked == true)
                {
                    SelectAll();
                }
                else
                {
                    UnselectAll();
                }
            };
        }

        /// <summary>Selected values (by SelectedValuePath, else the items); a new list is set on each change.</summary>
        public IEnumerable BindableSelectedItems
        {
            get => (IEnumerable)GetValue(BindableSelectedItemsProperty);
            set => SetValue(BindableSelectedItemsProperty, value);
        }

        /// <summary>Shows the "Select all" box above the items.</summary>
        public bool ShowSelectAllItem
        {
            get => selectAll.Visibility == Visibility.Visible;
            set => selectAll.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            GuiCommonUtils.DockOnTop(GetTemplateChild("Bd") as Decorator, selectAll);
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            SelectFromBound();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!syncing)
            {
                syncing = true;
                BindableSelectedItems = SelectedItems.Cast<object>().Select(ValueOf).ToList();
                syncing = false;
            }
            selectAll.IsChecked = Items.Count > 0 && SelectedItems.Count == Items.Count;
        }

        private object ValueOf(object item)
        {
            return string.IsNullOrEmpty(SelectedValuePath) ? item : GuiCommonUtils.GetPathValue(item, SelectedValuePath);
        }

        /// <summary>Selects the items whose values are in BindableSelectedItems.</summary>
        private void SelectFromBound()
        {
            if (syncing)
            {
                return;
            }
            syncing = true;
            List<object> values = BindableSelectedItems?.Cast<object>().ToList() ?? new List<object>();
            List<object> items = Items.Cast<object>().Where(item => values.Contains(ValueOf(item))).ToList();
            if (SelectionMode == SelectionMode.Single)
            {
                SelectedItem = items.FirstOrDefault();
            }
            else
            {
                SetSelectedItems(items);
            }
            syncing = false;
        }
    }
}
