// Part of the stand-in for the unavailable MCore framework: the column-definition driven data grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using MCore.Icons;
using FontIconType = MCore.Icons.FontIcon.FontIconType;

namespace MCore.GuiElements.Common
{
    /// <summary>
    /// Read-only DataGrid built from ColumnDefs. Rows are filtered by the text box above them (with history and
    /// "[Column] &lt; [Column]" comparisons), by column filters and by the detailed filter dialog (SearchInfo).
    /// The header context menu shows and hides columns.
    /// </summary>
    public class MDataGrid : DataGrid
    {
        private static readonly List<WeakReference<MDataGrid>> Instances = new List<WeakReference<MDataGrid>>();
        private static readonly Style SeparateRowStyle = new Style(typeof(DataGridRow))
        {
            Setters = { new Setter(MarginProperty, new Thickness(0, 0, 0, 3)) }
        };

        private static bool alternateColors;
        private static bool headerSeparatorRow;
        private static MDataGridBorderMode borderMode;
        private static MDataGridRowSeparatorMode rowSeparatorMode;

        private readonly ComboBox filterBox = new ComboBox { IsEditable = true, IsTextSearchEnabled = false, MinWidth = 200 };
        private readonly TextBlock tokenText = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        private readonly StackPanel tokenPanel = new StackPanel { Orientation = Orientation.Horizontal, Visibility = Visibility.Collapsed };
        private readonly DockPanel filterBar = new DockPanel { Margin = new Thickness(0, 0, 0, 2) };
        private readonly ContextMenu columnMenu = new ContextMenu();
        private ListCollectionView view;
        private ColumnDef sortDef;
        private ListSortDirection sortDirection;

        public MDataGrid()
        {
            AutoGenerateColumns = false;
            IsReadOnly = true;
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            HeadersVisibility = DataGridHeadersVisibility.Column;
            SearchInfo = new MDataGridSearchInfo(this);

            var clearButton = new Button
            {
                Content = new FontIcon { Icon = FontIconType.XMARK_CIRCLED },
                ToolTip = "Clear filter",
                Background = Brushes.Transparent,
                BorderThickness = new Thickness(0),
                Margin = new Thickness(4, 0, 8, 0)
            };
            clearButton.Click += (s, e) => SearchInfo.ClearGenericSearchToken();
            tokenPanel.Children.Add(tokenText);
            tokenPanel.Children.Add(clearButton);
            var searchIcon = new FontIcon { Icon = FontIconType.SEARCH, Margin = new Thickness(2, 0, 6, 0) };
            DockPanel.SetDock(searchIcon, Dock.Left);
            DockPanel.SetDock(tokenPanel, Dock.Left);
            filterBar.Children.Add(searchIcon);
            filterBar.Children.Add(tokenPanel);
            filterBar.Children.Add(filterBox);

            filterBox.ItemsSource = SearchInfo.GenericFilterHistory;
            filterBox.AddHandler(TextBoxBase.TextChangedEvent,
                new TextChangedEventHandler((s, e) => SearchInfo.GenericFilterText = filterBox.Text));
            filterBox.PreviewKeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    SearchInfo.UpdateGenericSearchToken(filterBox.Text);
                    SearchInfo.GenericFilterText = "";
                    e.Handled = true;
                }
            };
            columnMenu.Opened += (s, e) =>
            {
                foreach (MenuItem item in columnMenu.Items)
                {
                    item.IsChecked = ((ColumnDef)item.Tag).IsVisible;
                }
            };

            Instances.RemoveAll(w => !w.TryGetTarget(out _));
            Instances.Add(new WeakReference<MDataGrid>(this));
            ApplyStyle();
        }

        public event EventHandler<ActionButtonEventArgs> ActionButtonClicked;

        /// <summary>Click on an image cell.</summary>
        public event EventHandler<ActionButtonEventArgs> ImageClicked;

        public event EventHandler<ActionHyperlinkClickedArgs> HyperlinkClicked;

        public event EventHandler<RowDoubleClickEventArgs> RowDoubleClicked;

        /// <summary>Text, column and dialog filters of the rows.</summary>
        public MDataGridSearchInfo SearchInfo { get; }

        public List<ColumnDef> ColumnDefs { get; private set; } = new List<ColumnDef>();

        /// <summary>The rows last given to SetFilterableRows, unfiltered.</summary>
        public IEnumerable FilterableRows { get; private set; }

        /// <summary>
        /// Table style of all grids (from the program's settings): alternate row colours, a line under the header,
        /// a border around the grid, and lines between rows and columns (Lines), between rows (Inside) or gaps
        /// between rows (SeparateRows).
        /// </summary>
        public static void ApplyTableStyle(bool useAlternateColors, bool useHeaderSeparatorRow, MDataGridBorderMode border,
            MDataGridRowSeparatorMode rowSeparator)
        {
            alternateColors = useAlternateColors;
            headerSeparatorRow = useHeaderSeparatorRow;
            borderMode = border;
            rowSeparatorMode = rowSeparator;
            foreach (WeakReference<MDataGrid> reference in Instances)
            {
                if (reference.TryGetTarget(out MDataGrid grid))
                {
                    grid.ApplyStyle();
                }
            }
        }

        /// <summary>Replaces the columns; sortColumnName (a FieldName) sorts the rows initially.</summary>
        public void SetColumns(List<ColumnDef> columnDefs, string sortColumnName = null)
        {
            ColumnDefs = columnDefs;
            Columns.Clear();
            columnMenu.Items.Clear();
            sortDef = null;
            foreach (ColumnDef def in columnDefs)
            {
                string header = def.Header ?? def.FieldName;
                def.Grid = this;
                def.Column = new DefColumn(def)
                {
                    Header = new TextBlock { Text = header, ToolTip = def.HeaderToolTip },
                    Width = def.Width,
                    CanUserSort = def.AllowSorting,
                    SortMemberPath = def.FieldName,
                    Visibility = def.IsVisible ? Visibility.Visible : Visibility.Collapsed
                };
                Columns.Add(def.Column);
                var item = new MenuItem { Header = header, IsCheckable = true, Tag = def };
                item.Click += (s, e) => def.IsVisible = item.IsChecked;
                columnMenu.Items.Add(item);
                if (def.FieldName == sortColumnName)
                {
                    sortDef = def;
                    sortDirection = ListSortDirection.Ascending;
                }
            }
            ApplySort();
        }

        /// <summary>Shows these rows, filtered and sorted as set.</summary>
        public void SetFilterableRows(IEnumerable rows)
        {
            FilterableRows = rows;
            view = new ListCollectionView(rows as IList ?? rows?.Cast<object>().ToList() ?? new List<object>())
            {
                Filter = row => SearchInfo.Matches(row) && ColumnDefs.All(c => c.MatchesFilter(row))
            };
            ApplySort();
            ItemsSource = view;
        }

        /// <summary>Filters, sorts and draws the rows again (e.g. after row objects changed).</summary>
        public void RefreshRows()
        {
            view?.Refresh();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("DG_ScrollViewer") is ScrollViewer rows)
            {
                GuiCommonUtils.DockOnTop(VisualTreeHelper.GetParent(rows) as Decorator, filterBar);
            }
        }

        /// <summary>Column by FieldName or header text (for filter expressions).</summary>
        internal ColumnDef FindColumn(string name)
        {
            name = name.Trim();
            return ColumnDefs.FirstOrDefault(c => string.Equals(c.FieldName, name, StringComparison.CurrentCultureIgnoreCase)
                || string.Equals(c.Header, name, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>Shows the current text filter and token, and filters again.</summary>
        internal void OnSearchChanged()
        {
            if (filterBox.Text != SearchInfo.GenericFilterText)
            {
                filterBox.Text = SearchInfo.GenericFilterText;
            }
            tokenText.Text = SearchInfo.Token;
            tokenPanel.Visibility = SearchInfo.Token.Length == 0 ? Visibility.Collapsed : Visibility.Visible;
            RefreshRows();
        }

        protected override void OnSorting(DataGridSortingEventArgs eventArgs)
        {
            eventArgs.Handled = true;
            sortDef = ColumnDefs.FirstOrDefault(c => c.Column == eventArgs.Column);
            sortDirection = eventArgs.Column.SortDirection == ListSortDirection.Ascending
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;
            ApplySort();
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var source = e.OriginalSource as DependencyObject;
            DataGridRow row = GuiCommonUtils.FindAncestor<DataGridRow>(source);
            if (row != null && GuiCommonUtils.FindAncestor<ButtonBase>(source) == null)
            {
                RowDoubleClicked?.Invoke(this, new RowDoubleClickEventArgs(row.Item));
            }
        }

        private static bool IsSet(object value)
        {
            return value switch
            {
                null => false,
                bool flag => flag,
                string text => text.Length > 0,
                ICollection items => items.Count > 0,
                _ => true
            };
        }

        private void ApplyStyle()
        {
            AlternationCount = 2;
            AlternatingRowBackground = alternateColors ? Brushes.WhiteSmoke : null;
            BorderBrush = Brushes.Gray;
            BorderThickness = new Thickness(borderMode == MDataGridBorderMode.None ? 0 : 1);
            HorizontalGridLinesBrush = Brushes.LightGray;
            VerticalGridLinesBrush = Brushes.LightGray;
            GridLinesVisibility = rowSeparatorMode switch
            {
                MDataGridRowSeparatorMode.Lines => DataGridGridLinesVisibility.All,
                MDataGridRowSeparatorMode.Inside => DataGridGridLinesVisibility.Horizontal,
                _ => DataGridGridLinesVisibility.None
            };
            RowStyle = rowSeparatorMode == MDataGridRowSeparatorMode.SeparateRows ? SeparateRowStyle : null;
            var headerStyle = new Style(typeof(DataGridColumnHeader));
            headerStyle.Setters.Add(new Setter(ContextMenuProperty, columnMenu));
            if (headerSeparatorRow)
            {
                headerStyle.Setters.Add(new Setter(BorderBrushProperty, Brushes.Gray));
                headerStyle.Setters.Add(new Setter(BorderThicknessProperty, new Thickness(0, 0, 1, 2)));
            }
            ColumnHeaderStyle = headerStyle;
        }

        private void ApplySort()
        {
            foreach (DataGridColumn column in Columns)
            {
                column.SortDirection = null;
            }
            ColumnDef def = sortDef;
            if (view == null || def == null)
            {
                return;
            }
            def.Column.SortDirection = sortDirection;
            int sign = sortDirection == ListSortDirection.Ascending ? 1 : -1;
            view.CustomSort = Comparer<object>.Create((a, b) => sign * ColumnDef.CompareValues(def.GetSortValue(a), def.GetSortValue(b)));
        }

        /// <summary>Builds the element of one cell; it reads the row through its DataContext.</summary>
        private FrameworkElement CreateCell(ColumnDef def)
        {
            var text = new Binding(def.Path ?? ".")
            {
                Mode = BindingMode.OneWay,
                Converter = new FuncConverter(v => def.Format(def.FromBound(v)))
            };
            switch (def.SpecialColumnType)
            {
                case ColumnDef.SpecialColumnTypes.ActionButton:
                case ColumnDef.SpecialColumnTypes.FONTICON_TEXT_BUTTON:
                {
                    var button = new Button
                    {
                        Content = new FontIcon { Icon = def.ActionButtonIcon },
                        ToolTip = def.Header ?? def.FieldName,
                        Cursor = Cursors.Hand,
                        Padding = new Thickness(4, 1, 4, 1)
                    };
                    if (def.SpecialColumnType == ColumnDef.SpecialColumnTypes.FONTICON_TEXT_BUTTON)
                    {
                        button.Background = Brushes.Transparent;
                        button.BorderThickness = new Thickness(0);
                    }
                    if (def.Path != null)
                    {
                        button.SetBinding(def.CanBeHidden ? VisibilityProperty : IsEnabledProperty, new Binding(def.Path)
                        {
                            Mode = BindingMode.OneWay,
                            Converter = new FuncConverter(v => def.CanBeHidden
                                ? (object)(IsSet(v) ? Visibility.Visible : Visibility.Hidden)
                                : IsSet(v))
                        });
                    }
                    button.Click += (s, e) => ActionButtonClicked?.Invoke(this, new ActionButtonEventArgs(def, button.DataContext));
                    return button;
                }
                case ColumnDef.SpecialColumnTypes.Hyperlink:
                case ColumnDef.SpecialColumnTypes.LinkButton:
                {
                    var run = new Run();
                    run.SetBinding(Run.TextProperty, text);
                    var link = new Hyperlink(run);
                    var block = new TextBlock(link) { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2, 0, 2, 0) };
                    link.Click += (s, e) => OnLinkClicked(def, block.DataContext, run.Text);
                    if (def.GoToLinkMenuFormat != null)
                    {
                        var item = new MenuItem();
                        item.Click += (s, e) => OnLinkClicked(def, block.DataContext, run.Text);
                        block.ContextMenu = new ContextMenu { Items = { item } };
                        block.ContextMenuOpening += (s, e) => item.Header = string.Format(def.GoToLinkMenuFormat, run.Text);
                    }
                    return block;
                }
                case ColumnDef.SpecialColumnTypes.Image:
                {
                    var image = new Image
                    {
                        Height = def.ImageHeight,
                        Cursor = def.ImageCursor,
                        ToolTip = def.ImageTooltip,
                        Stretch = Stretch.Uniform
                    };
                    image.SetBinding(Image.SourceProperty, new Binding(def.Path ?? ".")
                    {
                        Mode = BindingMode.OneWay,
                        Converter = new FuncConverter(v => GuiCommonUtils.LoadBitmap(v as string))
                    });
                    image.MouseLeftButtonUp += (s, e) => ImageClicked?.Invoke(this, new ActionButtonEventArgs(def, image.DataContext));
                    return image;
                }
                default:
                {
                    var block = new TextBlock
                    {
                        TextWrapping = def.WrapText ? TextWrapping.Wrap : TextWrapping.NoWrap,
                        VerticalAlignment = VerticalAlignment.Center,
                        Margin = new Thickness(2, 0, 2, 0)
                    };
                    block.SetBinding(TextBlock.TextProperty, text);
                    return block;
                }
            }
        }

        /// <summary>Hyperlink cells raise HyperlinkClicked; link buttons open their URL.</summary>
        private void OnLinkClicked(ColumnDef def, object dto, string text)
        {
            if (def.SpecialColumnType == ColumnDef.SpecialColumnTypes.Hyperlink)
            {
                HyperlinkClicked?.Invoke(this, new ActionHyperlinkClickedArgs(def, dto, text));
            }
            else if (!string.IsNullOrWhiteSpace(text))
            {
                Process.Start(new ProcessStartInfo(text.Contains("://") ? text : "https://" + text) { UseShellExecute = true });
            }
        }

        /// <summary>Column whose cells MDataGrid builds from the ColumnDef.</summary>
        private sealed class DefColumn : DataGridColumn
        {
            private readonly ColumnDef def;

            public DefColumn(ColumnDef def)
            {
                this.def = def;
            }

            protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
            {
                return def.Grid.CreateCell(def);
            }

            protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
            {
                return def.Grid.CreateCell(def);
            }
        }

        private sealed class FuncConverter : IValueConverter
        {
            private readonly Func<object, object> convert;

            public FuncConverter(Func<object, object> convert)
            {
                this.convert = convert;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return convert(value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
