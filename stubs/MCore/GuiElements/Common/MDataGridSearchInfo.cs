// Part of the stand-in for the unavailable MCore framework: the row filters of an MDataGrid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace MCore.GuiElements.Common
{
    /// <summary>
    /// Filters of an MDataGrid. A row must pass the typed text (GenericFilterText), the committed search token and
    /// every column filter. Texts hold words that some filterable column must contain and comparisons like
    /// "[Stock] &lt; [Min stock]" or "[Pins] &gt;= 8" (columns named by FieldName or header).
    /// </summary>
    public class MDataGridSearchInfo
    {
        private const int MaxHistory = 20;
        private static readonly Regex Comparison = new Regex(@"\[([^\]]+)\]\s*(<=|>=|!=|=|<|>)\s*(?:\[([^\]]+)\]|(\S+))");

        private readonly MDataGrid grid;
        private readonly ObservableCollection<string> history = new ObservableCollection<string>();
        private string genericFilterText = "";
        private Predicate<object> textTest;
        private Predicate<object> tokenTest;

        internal MDataGridSearchInfo(MDataGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>Text of the filter box above the rows; it filters while typed.</summary>
        public string GenericFilterText
        {
            get => genericFilterText;
            set
            {
                value ??= "";
                if (value != genericFilterText)
                {
                    genericFilterText = value;
                    textTest = Parse(value);
                    grid.OnSearchChanged();
                }
            }
        }

        /// <summary>Committed search tokens, newest first (the filter box's drop-down).</summary>
        public IList<string> GenericFilterHistory
        {
            get => history;
            set
            {
                List<string> items = value?.ToList() ?? new List<string>();
                history.Clear();
                items.ForEach(history.Add);
            }
        }

        /// <summary>The committed filter, shown beside the filter box.</summary>
        internal string Token { get; private set; } = "";

        /// <summary>Commits a filter (Enter in the filter box) and records it in the history.</summary>
        /// <param name="force">Filters again even if the token did not change.</param>
        public void UpdateGenericSearchToken(string token, bool force = false)
        {
            token = token?.Trim() ?? "";
            if (token == Token && !force)
            {
                return;
            }
            Token = token;
            tokenTest = Parse(token);
            if (token.Length > 0)
            {
                history.Remove(token);
                history.Insert(0, token);
                while (history.Count > MaxHistory)
                {
                    history.RemoveAt(MaxHistory);
                }
            }
            grid.OnSearchChanged();
        }

        public void ClearGenericSearchToken()
        {
            UpdateGenericSearchToken("");
        }

        /// <summary>Puts the column's NextFilterElement into effect.</summary>
        public void ApplyColumFilter(ColumnDef columnDef)
        {
            columnDef.ApplyFilter();
        }

        /// <summary>
        /// Dialog with the search token and a filter per filterable column: a multiple choice from the column's
        /// display table, otherwise a text the cell must contain.
        /// </summary>
        public void ShowDetailedFilterDialog()
        {
            var panel = new StackPanel { Margin = new Thickness(8) };
            void AddRow(string label, UIElement editor)
            {
                panel.Children.Add(new TextBlock { Text = label, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 8, 0, 2) });
                panel.Children.Add(editor);
            }

            var tokenBox = new ComboBox { IsEditable = true, IsTextSearchEnabled = false, ItemsSource = history, Text = Token };
            AddRow("Text", tokenBox);
            var editors = new List<(ColumnDef Def, Func<object> Read, Action Reset)>();
            foreach (ColumnDef def in grid.ColumnDefs.Where(c => c.IsSearchable))
            {
                List<KeyValuePair<object, string>> choices = def.GetChoices();
                object current = def.CurrentFilterElement.Value;
                if (choices?.Count > 0)
                {
                    var list = new ListBox { SelectionMode = SelectionMode.Multiple, MaxHeight = 120, DisplayMemberPath = "Value", ItemsSource = choices };
                    List<string> selected = current is IEnumerable values && current is not string
                        ? values.Cast<object>().Select(ColumnDef.Key).ToList()
                        : new List<string>();
                    foreach (KeyValuePair<object, string> choice in choices.Where(c => selected.Contains(ColumnDef.Key(c.Key))))
                    {
                        list.SelectedItems.Add(choice);
                    }
                    editors.Add((def, () => list.SelectedItems.Count == 0
                        ? null
                        : list.SelectedItems.Cast<KeyValuePair<object, string>>().Select(c => c.Key).ToList(), list.UnselectAll));
                    AddRow(def.Header ?? def.FieldName, list);
                }
                else
                {
                    var box = new TextBox { Text = current as string };
                    editors.Add((def, () => string.IsNullOrWhiteSpace(box.Text) ? null : box.Text.Trim(), box.Clear));
                    AddRow(def.Header ?? def.FieldName, box);
                }
            }

            var window = new Window
            {
                Title = "Filter",
                Width = 420,
                MaxHeight = 700,
                SizeToContent = SizeToContent.Height,
                ShowInTaskbar = false,
                Owner = Window.GetWindow(grid),
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            var reset = new Button { Content = "Reset", MinWidth = 80, Margin = new Thickness(4) };
            var cancel = new Button { Content = "Cancel", IsCancel = true, MinWidth = 80, Margin = new Thickness(4) };
            var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 80, Margin = new Thickness(4) };
            reset.Click += (s, e) =>
            {
                tokenBox.Text = "";
                editors.ForEach(editor => editor.Reset());
            };
            ok.Click += (s, e) => window.DialogResult = true;
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(reset);
            buttons.Children.Add(cancel);
            buttons.Children.Add(ok);
            var dock = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            dock.Children.Add(buttons);
            dock.Children.Add(new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });
            window.Content = dock;

            if (window.ShowDialog() == true)
            {
                foreach ((ColumnDef def, Func<object> read, _) in editors)
                {
                    def.NextFilterElement.Value = read();
                    ApplyColumFilter(def);
                }
                UpdateGenericSearchToken(tokenBox.Text);
            }
        }

        internal bool Matches(object row)
        {
            return (tokenTest == null || tokenTest(row)) && (textTest == null || textTest(row));
        }

        /// <summary>Turns a filter text into a row test (null for an empty text).</summary>
        private Predicate<object> Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            var tests = new List<Predicate<object>>();
            string words = Comparison.Replace(text, match =>
            {
                string left = match.Groups[1].Value;
                string op = match.Groups[2].Value;
                string right = match.Groups[3].Value;
                string literal = match.Groups[4].Value;
                bool rightIsColumn = match.Groups[3].Success;
                tests.Add(row =>
                {
                    ColumnDef leftDef = grid.FindColumn(left);
                    ColumnDef rightDef = rightIsColumn ? grid.FindColumn(right) : null;
                    if (leftDef == null || (rightIsColumn && rightDef == null))
                    {
                        return false;
                    }
                    int result = ColumnDef.CompareValues(leftDef.GetValue(row), rightIsColumn ? rightDef.GetValue(row) : literal);
                    return op switch
                    {
                        "<" => result < 0,
                        "<=" => result <= 0,
                        ">" => result > 0,
                        ">=" => result >= 0,
                        "=" => result == 0,
                        _ => result != 0
                    };
                });
                return " ";
            });
            foreach (string word in words.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                tests.Add(row => grid.ColumnDefs.Any(c => c.IsSearchable
                    && c.GetText(row).Contains(word, StringComparison.CurrentCultureIgnoreCase)));
            }
            return row => tests.TrueForAll(test => test(row));
        }
    }
}
