/*
 * Searches part marking codes across a fixed set of web sources and shows the merged hits in a
 * filterable grid. On the first Loaded event InitMarkingCodeGrid builds the source list and grid
 * columns, and LoadRecentHistory then restores the history, search mode and source selection from
 * settings. A search runs through ButtonSearch_Click into SearchMarkingCodeAsync, which starts one
 * task per selected source under a cancellable progress dialog. It then labels each source with
 * its hit count, sorts the hits, merges those of the same part type and attaches package images.
 * ButtonSearch_Click afterwards rebuilds the column filter values from the results, and the
 * history and selection are written back to settings when the tab closes or is asked for unsaved
 * changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using ICSharpCode.SharpZipLib.Zip;

using EnumToDisplayParamsDict = MCore.Utils.EnumValueToDisplayParamsDictionary;
using EDParams = MCore.Utils.EnumDisplayParams;
using MCore.GuiElements;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using MCore.Icons;
using MCore.Utils;
using MCore.Workspace;
using MyParts.MarkingCodeSearch;
using MyParts.Model;
using MyParts.Pages;
using MyParts.WebScraping;
using static MyParts.MarkingCodeSearch.MarkingCodeSourceUtil;

namespace MyParts.Pages
{
  /// <summary>
  /// Interaktionslogik für MarkingCodeSearchTabItem.xaml
  /// </summary>
  public partial class MarkingCodeSearchTabItem : MSimpleTabItem, INotifyPropertyChanged
  {
    private static readonly IGuiLog Log = GuiLog.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    #region Page Data

    /// <summary>
    /// Used only to read the package list that matches search results to local package images.
    /// </summary>
    private DatabaseContext db;

    /// <summary>
    /// Set on the first Loaded event so the grid columns and grid handlers are built once even if
    /// Loaded fires again.
    /// </summary>
    private bool gridInitialized;
    /// <summary>
    /// These four column definitions are kept in fields because ButtonSearch_Click replaces their
    /// filter dictionaries after every search with the values present in that result.
    /// </summary>
    private ColumnDef sourceColumnDef;
    private ColumnDef manufacturerColumnDef;
    private ColumnDef packageColumnDef;
    private ColumnDef pinCountColumnDef;

    /// <summary>
    /// Static and shared by every tab instance. Its keys decide which sources are offered and
    /// selected by default, and its handlers run the searches, resolve lazy datasheet links and
    /// supply each source's base URL for tooltips.
    /// </summary>
    private static readonly Dictionary<MarkingCodeSource, IMarkingCodeSearch> searchHandlers = new Dictionary<MarkingCodeSource, IMarkingCodeSearch> {
      { MarkingCodeSource.ALLDATASHEET, new SearchMarkingAlldatasheet() },
      { MarkingCodeSource.ALLTRANSISTORS, new SearchMarkingAlltransistors() },
      { MarkingCodeSource.CAXAPA, new SearchMarkingCaxapa() },
      { MarkingCodeSource.ELECTRONICA_PT, new SearchMarkingElectronicaPT() },
      { MarkingCodeSource.HOTENDA, new SearchMarkingHotenda() },
      { MarkingCodeSource.KYTELABS, new SearchMarkingKytelabs() },
      { MarkingCodeSource.REPAIRCOMPANION, new SearchMarkingRepairCompanion() },
      { MarkingCodeSource.SMANUALS, new SearchMarkingSManuals() },
      { MarkingCodeSource.SMDMARK, new SearchMarkingSMDMark() },
      { MarkingCodeSource.SMDMARKINGCODES, new SearchMarkingSMDMarkingCodes() },
      { MarkingCodeSource.TEXASINSTRUMENT, new SearchMarkingTexasInstrument() },
      { MarkingCodeSource.YOONEEDONE, new SearchMarkingYouNeedOne() },
    };

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name when no name is passed.
    /// </summary>
    public void OnPropertyChanged([CallerMemberName] string propertyName = "") {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }


    /// <summary>
    /// Passed to every source handler with each search and persisted in settings. It defaults to
    /// EXACT_MATCH until LoadRecentHistory restores the stored value.
    /// </summary>
    public static readonly DependencyProperty SearchModeProperty =
      DependencyProperty.Register("SearchMode", typeof(SearchMode), typeof(MarkingCodeSearchTabItem),
      new PropertyMetadata(SearchMode.EXACT_MATCH));
    public SearchMode SearchMode {
      get { return (SearchMode)GetValue(SearchModeProperty); }
      set { SetValue(SearchModeProperty, value); }
    }


    /// <summary>
    /// Built once in InitMarkingCodeGrid with one entry per handler. The values are mutated after
    /// each search to show hit counts, failure tooltips and per-source links.
    /// </summary>
    public static readonly DependencyProperty SearchSourcesProperty =
      DependencyProperty.Register("SearchSources", typeof(Dictionary<Enum, WebSourceInfo>), typeof(MarkingCodeSearchTabItem),
      new PropertyMetadata());
    public Dictionary<Enum, WebSourceInfo> SearchSources {
      get { return GetValue(SearchSourcesProperty) as Dictionary<Enum, WebSourceInfo>; }
      set { SetValue(SearchSourcesProperty, value); }
    }


    /// <summary>
    /// Holds MarkingCodeSource values even though it is typed as IEnumerable: the search loop and
    /// SaveRecentHistory cast each element back to MarkingCodeSource. A null value blocks
    /// searching.
    /// </summary>
    public static readonly DependencyProperty SelectedSearchSourcesProperty =
      DependencyProperty.Register("SelectedSearchSources", typeof(IEnumerable), typeof(MarkingCodeSearchTabItem),
      new PropertyMetadata());
    public IEnumerable SelectedSearchSources {
      get { return GetValue(SelectedSearchSourcesProperty) as IEnumerable; }
      set { SetValue(SelectedSearchSourcesProperty, value); }
    }

    #endregion

    /// <summary>
    /// Column headers are read from resources once per tab instance, when the instance fields are
    /// initialized.
    /// </summary>
    private string COLUMN_SOURCE = StringUtil.GetResourceText("ColumnMarkingCodeSource");
    private string COLUMN_MARKING = StringUtil.GetResourceText("ColumnMarkingCodeMarking");
    private string COLUMN_DATASHEET_ACTION_SHOW = StringUtil.GetResourceText("ColumnMarkingCodeDatasheetShow");
    private string COLUMN_PARTTYPE_ACTION_SEARCH = StringUtil.GetResourceText("ColumnMarkingCodePartTypeSearch");
    private string COLUMN_PARTTYPE = StringUtil.GetResourceText("ColumnMarkingCodePartType");
    private string COLUMN_MANUFACTURER = StringUtil.GetResourceText("ColumnMarkingCodeManufacturer");
    private string COLUMN_PACKAGE_ACTION_SHOW = StringUtil.GetResourceText("ColumnMarkingCodePackageShow");
    private string COLUMN_PACKAGE = StringUtil.GetResourceText("ColumnMarkingCodePackage");
    private string COLUMN_PINCOUNT = StringUtil.GetResourceText("ColumnMarkingCodePinCount");
    private string COLUMN_DESCRIPTION = StringUtil.GetResourceText("ColumnMarkingCodeDescription");


    public MarkingCodeSearchTabItem() {
      InitializeComponent();

      // Binding the root layout to this tab lets the XAML bind to SearchMode, SearchSources and
      // SelectedSearchSources.
      _rootLayout.DataContext = this;

      db = DatabaseContext.Instance;

      // Grid setup and history loading wait for Loaded; LoadRecentHistory reads SearchSources,
      // which InitMarkingCodeGrid fills, so this order must stay.
      // Loaded can fire more than once for a tab, so the grid is only initialized the first time.
      this.Loaded += (s, o) => {
        if (!gridInitialized) {
          gridInitialized = true;
          InitMarkingCodeGrid();
        }
        LoadRecentHistory();
      };
    }

    /// <summary>
    /// Fills SearchSources from the handler map, with the source's display text and the handler's
    /// base URL as tooltip, and selects every source. It then defines the grid columns, whose
    /// property names must match MarkingCodeDescriptor members, and wires the action buttons.
    /// </summary>
    private void InitMarkingCodeGrid() {
      Log.Debug("Init marking code grid.");

      var sources = new Dictionary<Enum, WebSourceInfo>();
      foreach (var source in searchHandlers.Keys) {
        var webSourceInfo = new WebSourceInfo {
          DisplayText = MarkingCodesSourceDisplayParams.GetDisplayText(source),
          ToolTip = searchHandlers[source].BaseUrl
        };
        sources.Add(source, webSourceInfo);
      }
      SearchSources = sources;
      SelectedSearchSources = searchHandlers.Keys;

      var columns = new List<ColumnDef>();

      sourceColumnDef = ColumnDef.Create(COLUMN_SOURCE, typeof(MarkingCodeDescriptor), "SourceList");
      columns.Add(sourceColumnDef);

      columns.Add(ColumnDef.Create(COLUMN_MARKING, typeof(MarkingCodeDescriptor), "MarkingList"));
      columns.Add(ColumnDef.Create(COLUMN_DATASHEET_ACTION_SHOW, typeof(MarkingCodeDescriptor), "DatasheetUrlList", ColumnDef.SpecialColumnTypes.ActionButton, FontIcon.FontIconType.FILE_PDF));
      // Two columns bind PartType: this one as a search button, the next as plain text.
      columns.Add(ColumnDef.Create(COLUMN_PARTTYPE_ACTION_SEARCH, typeof(MarkingCodeDescriptor), "PartType", ColumnDef.SpecialColumnTypes.ActionButton, FontIcon.FontIconType.SEARCH));
      columns.Add(ColumnDef.Create(COLUMN_PARTTYPE, typeof(MarkingCodeDescriptor), "PartType"));

      manufacturerColumnDef = ColumnDef.Create(COLUMN_MANUFACTURER, typeof(MarkingCodeDescriptor), "ManufacturerList");
      // The manufacturer filter starts empty and is filled after each search with the
      // manufacturers actually found.
      manufacturerColumnDef.GenericEnumDisplayParams = EnumStringToDisplayParamsDictionary.Empty;
      columns.Add(manufacturerColumnDef);

      columns.Add(ColumnDef.Create(COLUMN_PACKAGE_ACTION_SHOW, typeof(MarkingCodeDescriptor), "PackageImageUrlList", ColumnDef.SpecialColumnTypes.ActionButton, FontIcon.FontIconType.IMAGE));

      packageColumnDef = ColumnDef.Create(COLUMN_PACKAGE, typeof(MarkingCodeDescriptor), "PackageList");
      columns.Add(packageColumnDef);

      pinCountColumnDef = ColumnDef.Create(COLUMN_PINCOUNT, typeof(MarkingCodeDescriptor), "PinCountList");
      // Pin count filtering also starts empty and is rebuilt from the counts present in each
      // result.
      pinCountColumnDef.IntegerDisplayParams = IntegerToDisplayParamsDictionary.Empty;
      columns.Add(pinCountColumnDef);

      columns.Add(ColumnDef.Create(COLUMN_DESCRIPTION, typeof(MarkingCodeDescriptor), "DescriptionList"));

      MarkingCodeGrid.SetColumns(columns);
      // The clicked action is chosen by the icon of the column, so each action column needs its
      // own icon: two columns sharing one icon would run the same branch.
      MarkingCodeGrid.ActionButtonClicked += async (s, e) => {
        if (e.Dto is MarkingCodeDescriptor markingCodeDescriptor) {
          switch (e.ColumnDef.ActionButtonIcon) {
            case FontIcon.FontIconType.FILE_PDF: {
              Log.Info("Datasheet button clicked.");
              // Only the first datasheet link of a row is opened.
              if (markingCodeDescriptor.DatasheetUrlList.Count >= 1) {
                var linkInfo = markingCodeDescriptor.DatasheetUrlList[0];
                Log.Info("Preview datasheet button clicked: " + linkInfo.Name);
                try {
                  // A link found only through a details page is resolved on demand by the handler
                  // of the source it came from. If Link is still null after that, nothing is
                  // shown.
                  if (linkInfo.Link == null && linkInfo.DetailsLink != null) {
                    // not yet loaded
                    var searchHandler = searchHandlers[linkInfo.Source];
                    var progress = new WebProgress {
                      SourceText = linkInfo.Name,
                      AssociatedObject = linkInfo
                    };
                    await searchHandler.LoadDatasheetLink(linkInfo, progress);
                  }
                  if (linkInfo.Link != null) {
                    var progress = new WebProgress { SourceText = linkInfo.Name, AssociatedObject = linkInfo };
                    // Uses the cookies and referer gathered with the link, and the progress
                    // object's cancellation token.
                    byte[] data = await DownloadUtil.DownloadDataAsync(DownloadUtil.DownloadMethod.GET,
                                                                       linkInfo.Link, progress, progress.Cts,
                                                                       linkInfo.Cookies, linkInfo.Referer);
                    PdfUtil.ShowPdfDialog(
                      string.Format(StringUtil.GetResourceText("TitleSearchMarkingCodeDatasheetPreview"),
                                    linkInfo.Name),
                      data, linkInfo.FileName);
                  }
                }
                catch (Exception ex) {
                  Log.Info("Datasheet preview failed: " + ex.Message);
                }
              }
              break;
            }
            case FontIcon.FontIconType.SEARCH: {
              Log.Info("Search datasheet button clicked.");
              var data = new TabInputMetaSearch {
                Command = "SearchPart",
                PartNumber = markingCodeDescriptor.PartType
              };
              // Opens the part meta search tab with the row's part type as the part number to
              // search for.
              WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTMETASEARCH, data, true, false);
              break;
            }
            case FontIcon.FontIconType.IMAGE: {
              Log.Info("Package button clicked.");
              // A single image dialog is used only when there is exactly one image URL and one pin
              // count. Any other combination, including no images, opens the list dialog.
              if (markingCodeDescriptor.PackageImageUrlList.Count == 1 &&
                  markingCodeDescriptor.PinCountList.Count == 1) {
                ImageUtil.ShowImageDialog(
                  StringUtil.GetResourceText("TitleSearchMarkingCodePackageImage", markingCodeDescriptor.PackageList[0]),
                  markingCodeDescriptor.PackageImageUrlList[0]);
              }
              else {
                ImageUtil.ShowImageListDialog(StringUtil.GetResourceText("TitleSearchMarkingCodePackageImages"),
                  markingCodeDescriptor.PackageImageUrlList);
              }
              break;
            }
          }
        }
      };
    }

    /// <summary>
    /// Also invoked directly by Enter in the search field and by the history menu, both passing
    /// null event args, which this handler never reads. Whitespace-only text or a null selection
    /// does nothing.
    /// </summary>
    private async void ButtonSearch_Click(object sender, RoutedEventArgs e) {
      Log.Info("Search button clicked.");
      string searchText = SearchField.Text;
      if (!string.IsNullOrWhiteSpace(searchText) && SelectedSearchSources != null) {
        StatCounterManager.IncreaseStatCounter("MarkingCodeSearchCount", 1);

        searchText = searchText.Trim();

        // The text is recorded before the search runs, so searches that fail or are cancelled
        // still appear in the history.
        AddToRecentHistory(searchText);

        IList<MarkingCodeDescriptor> searchResult = await SearchMarkingCodeAsync(searchText);
        // Only sources that contributed at least one hit are offered in the source column's
        // filter, sorted by enum order and cast to Enum for the builder.
        var presentSources = searchResult
                             .SelectMany(d => d.SourceList)
                             .Distinct()
                             .OrderBy(source => source)
                             .Cast<Enum>()
                             .ToList()
          ;
        sourceColumnDef.EnumDisplayParams = new EnumToDisplayParamsDict.Builder(MarkingCodesSourceDisplayParams,
          presentSources).ToReadOnly();

        var presentManufacturers = searchResult
                                   .SelectMany(d => d.ManufacturerList)
                                   .Distinct()
                                   .OrderBy(manufacturer => manufacturer)
        ;
        manufacturerColumnDef.GenericEnumDisplayParams =
          new EnumStringToDisplayParamsDictionary.Builder(presentManufacturers).ToReadOnly();

        var presentPackages = searchResult
                              .SelectMany(d => d.PackageList)
                              .Distinct()
                              .OrderBy(package => package)
        ;
        packageColumnDef.GenericEnumDisplayParams =
          new EnumStringToDisplayParamsDictionary.Builder(presentPackages).ToReadOnly();

        var presentPinCounts = searchResult
                               .SelectMany(d => d.PinCountList)
                               .Distinct()
                               .OrderBy(pinCount => pinCount)
        ;
        pinCountColumnDef.IntegerDisplayParams =
          new IntegerToDisplayParamsDictionary.Builder(presentPinCounts, 0, StringUtil.STR_DASH2).ToReadOnly();

        // Binding the rows after the filter dictionaries are replaced lets the grid filters offer
        // exactly the values in this result.
        MarkingCodeGrid.SetFilterableRows(searchResult); // make filterable or rebind

        StatCounterManager.IncreaseStatCounter("MarkingCodeSearchResults", searchResult?.Count ?? 0);
      }
    }

    /// <summary>
    /// Enter starts the same search as the button.
    /// </summary>
    private void SearchField_KeyUp(object sender, KeyEventArgs e) {
      if (e.Key == Key.Return) {
        ButtonSearch_Click(sender, null);
      }
    }

    /// <summary>
    /// Starts one search task per selected source that has a handler, silently skipping any without
    /// one. It waits for all of them under a progress dialog, then collects, sorts, merges and
    /// enriches the hits. The search button stays busy for the whole run.
    /// </summary>
    private async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeAsync(string markingCode) {
      Log.Debug("Search marking code async: " + markingCode);
      ButtonSearch.IsBusy = true;
      var searchTasks = new List<Task>();
      var progresses = new List<WebProgress>();
      foreach (MarkingCodeSource source in SelectedSearchSources) {
        searchHandlers.TryGetValue(source, out var handler);
        if (handler != null) {
          var progress = new WebProgress {
            Source = source,
            SourceText = MarkingCodesSourceDisplayParams.GetDisplayText(source)
          };
          var task = handler.SearchMarkingCodeAsync(markingCode, SearchMode, progress, false);
          searchTasks.Add(task);
          // The task is stored on its progress so the cancel handler and the result loop can each
          // find the task for a source.
          progress.Task = task;
          progresses.Add(progress);
        }
      }

      WebProgressForm progressControl = new WebProgressForm {
        SearchProgresses = progresses
      };

      var dialog = DialogManager.Instance.ShowCustomDialog(StringUtil.GetResourceText("TitleSearchMarkingCode"), null,
        StringUtil.GetResourceText("ButtonStopSearch"), null, progressControl, null, maxWidth: 512.0);
      // The stop button and the dialog's close button both cancel, through each progress's token,
      // only the tasks that have not completed yet.
      EventHandler buttonLeftClicked = (s, o) => {
        Log.Info("Search cancelled: " + markingCode);
        foreach (var progress in progresses) {
          if (!progress.Task.IsCompleted) {
            progress.Cts.Cancel();
          }
        }
      };
      dialog.ButtonLeftEvent += buttonLeftClicked;
      dialog.ButtonCloseEvent += buttonLeftClicked;

      // wait for all tasks to finish
      await PageUtil.AwaitSearchTasks(searchTasks);
      Log.Debug("Finished with all sources");

      // Every source, including unselected ones, is reset to its plain name with no link, so
      // counts from an earlier search do not linger.
      foreach (var key in new List<Enum>(SearchSources.Keys)) {
        SearchSources[key].DisplayText = MarkingCodesSourceDisplayParams[key].Text;
        SearchSources[key].OpenLink = null;
      }

      List<MarkingCodeDescriptor> result = new List<MarkingCodeDescriptor>();
      foreach (var progress in progresses) {
        // Reporting 100 fills each bar to the end before the dialog closes.
        progress.Report(100);

        string displayText = progress.SourceText;
        // A task that is not a Task<IList<MarkingCodeDescriptor>> keeps its plain source name with
        // no count. Reading Result of a faulted or cancelled task would throw, so a failure is
        // marked when the task did not run to completion or returned null.
        if (progress.Task is Task<IList<MarkingCodeDescriptor>> searchTask) {
          if (progress.Task.Status == TaskStatus.RanToCompletion && searchTask.Result != null) {
            result.AddRange(searchTask.Result);
            // Example: a source reporting 50 total records but returning 20 shows "Name (20 of
            // 50)". With a total of 0, or a total of 20, it shows "Name (20)".
            if (progress.TotalRecords != 0 && progress.TotalRecords != searchTask.Result.Count) {
              displayText += " (" + searchTask.Result.Count + " of " + progress.TotalRecords + ")";
            }
            else {
              displayText += " (" + searchTask.Result.Count + ")";
            }
          }
          else {
            displayText += " (" + StringUtil.GetResourceText("LabelMarkingCodeSearchCountFailed") + ")";
          }
        }

        // The tooltip is the source's base URL, followed by the failure cause after a blank line
        // when the progress recorded one.
        string tooltip = searchHandlers[(MarkingCodeSource)progress.Source].BaseUrl;
        if (progress.Cause != WebProgress.FailureCauses.NONE) {
          tooltip += StringUtil.STR_LINE_FEED + StringUtil.STR_LINE_FEED +
                     StringUtil.GetResourceText("LabelMarkingCodeSourceFaildTooltip", progress.Cause);
        }

        SearchSources[progress.Source].ToolTip = tooltip;
        SearchSources[progress.Source].DisplayText = displayText;
        SearchSources[progress.Source].OpenLink = progress.OpenLink;
      }

      // reload link targets
      IEnumerable selectedSources = SearchSourcesList.BindableSelectedItems;
      // The selection is captured before Refresh and put back after it, so updated labels and
      // links appear without losing the user's chosen sources.
      SearchSourcesList.Items.Refresh();
      SearchSourcesList.BindableSelectedItems = selectedSources;

      // Sorting by PartType places equal part types next to each other, which the merge loop below
      // relies on. Every descriptor must carry at least one package and one source, because the
      // first element of each list is read.
      result = result.OrderBy(d => d.PartType)
                     .ThenBy(d => d.PackageList[0])
                     .ThenBy(d => d.SourceList[0])
                     .ToList();

      Log.Info("Search result count: " + result.Count);

      // merge markingCode entries of same partType into one
      var finalResult = new List<MarkingCodeDescriptor>();
      MarkingCodeDescriptor prevMarkingCodeDescriptor = null;
      // Example: hits A/pkg1/src1, A/pkg2/src2, B/pkg1/src1 become two rows, A with both entries
      // merged and B. The comparison is ordinal and case-sensitive, so "bc847" and "BC847" stay
      // separate rows.
      foreach (var markingCodeDescriptor in result) {
        // The first entry always starts a new group, also when its PartType is null (null sorts
        // first). Merged entries are folded into the first descriptor of their group, which is the
        // one kept in the final list.
        if (prevMarkingCodeDescriptor != null && string.Equals(prevMarkingCodeDescriptor.PartType, markingCodeDescriptor.PartType)) {
          prevMarkingCodeDescriptor.Merge(markingCodeDescriptor);
        }
        else {
          finalResult.Add(markingCodeDescriptor);
          prevMarkingCodeDescriptor = markingCodeDescriptor;
        }
      }

      result = finalResult;

      // determine the appropriate package images
      var packages = PageUtil.GetComboPackages(db);
      foreach (var markingCodeDescriptor in result) {
        var packageImageUrls = new List<String>();
        // Dash placeholder packages are skipped. For a matching local package, its image and then
        // its dimension drawing are inserted at the front, so the drawing ends up first. Example:
        // one matched package with both paths plus an alltransistors link gives [dimension, image,
        // link].
        foreach (var package in markingCodeDescriptor.PackageList) {
          if (!string.Equals(package, StringUtil.STR_DASH2)) {
            var matchingPackage = packages?.FirstOrDefault(mp => mp.IsMatch(package));
            if (matchingPackage != null) {
              if (matchingPackage.FullImagePath != null) {
                packageImageUrls.Insert(0, matchingPackage.FullImagePath);
              }
              if (matchingPackage.FullDimensionPath != null) {
                packageImageUrls.Insert(0, matchingPackage.FullDimensionPath);
              }
              // A pin count taken from the matching local package is added only if the row does
              // not already list it.
              if (!markingCodeDescriptor.PinCountList.Contains(matchingPackage.PinCount)) {
                markingCodeDescriptor.PinCountList.Add(matchingPackage.PinCount);
              }
            }

            string altLink = MarkingCodeUtil.GetAlltransistorPackageLink(package);
            if (altLink != null) {
              packageImageUrls.Add(altLink);
            }
          }
        }
        markingCodeDescriptor.MergePackageImageUrls(packageImageUrls);
      }

      // close dialog after small delay (make sure the progress bars are drawn correctly)
      await Task.Delay(200);
      dialog.Close();

      ButtonSearch.IsBusy = false;

      return result;
    }

    private void ButtonDetailedFilter_Click(object sender, RoutedEventArgs e) {
      Log.Info("Button detailed filter clicked.");
      // Opens the grid's own detailed filter dialog for the current rows.
      MarkingCodeGrid.SearchInfo.ShowDetailedFilterDialog();
    }

    private void ButtonShowInfo_Click(object sender, RoutedEventArgs e) {
      Log.Info("Button show info clicked.");
      // The info dialog is widened to a maximum of 1000 so the longer info text fits.
      DialogManager.Instance.ShowInfoDialog(StringUtil.GetResourceText("DialogHeaderInfo"),
        StringUtil.GetResourceText("LabelMarkingCodeSearchInfo")).MaxWidth = 1000;
    }

    private void ButtonGetThemAll_Click(object sender, RoutedEventArgs e) {
      MarkingCodeUtil.GetThemAll(MarkingCodeSource.SMANUALS, searchHandlers);
    }

    /// <summary>
    /// The link button's Tag carries the source's WebSourceInfo. Its OpenLink comes from the last
    /// search and is cleared for sources that were not searched.
    /// </summary>
    private void OpenSourceLink_Click(object sender, RoutedEventArgs e) {
      Log.Info("Button open source link clicked.");
      if (sender is MButton linkButton) {
        if (linkButton.Tag is WebSourceInfo sourceInfo) {
          DispatcherUtil.OpenExternalUrl(sourceInfo.OpenLink);
        }
      }
    }

    /// <summary>
    /// Recent searches are held most recent first and capped at ten entries.
    /// </summary>
    private const int RECENT_HISTORY_MAX_ELEM = 10;
    private List<string> _recentHistory = new List<string>();

    /// <summary>
    /// A repeated item moves to the front instead of being duplicated. Example: [a, b, c] plus b
    /// gives [b, a, c]. An eleventh distinct entry drops the oldest one.
    /// </summary>
    void AddToRecentHistory(string item) {
      _recentHistory.Remove(item);
      _recentHistory.Insert(0, item);
      if (_recentHistory.Count > RECENT_HISTORY_MAX_ELEM) {
        _recentHistory.RemoveRange(RECENT_HISTORY_MAX_ELEM, _recentHistory.Count - RECENT_HISTORY_MAX_ELEM);
      }
    }

    /// <summary>
    /// The menu is rebuilt on each click from the current history, with a disabled title item on
    /// top.
    /// </summary>
    private void ButtonHistory_Click(object sender, RoutedEventArgs e) {
      var contextMenu = new ContextMenu();
      var header = new MContextMenuItem {
        Header = StringUtil.GetResourceText("TitleSearchMarkingCodeRecentSearches"),
        IsEnabled = false
      };
      contextMenu.Items.Add(header);
      contextMenu.Items.Add(new MContextMenuSeparator());
      foreach (var item in _recentHistory) {
        var menuItem = new MContextMenuItem {
          Header = item,
          Tag = item,
          FontIcon = FontIcon.FontIconType.HISTORY,
          ToolTip = StringUtil.GetResourceText("LabelMarkingCodeSearchRecentSearchAgainButtonTooltip", item)
        };
        menuItem.Click += ButtonRecentHistorySearchAgain_Click;
        contextMenu.Items.Add(menuItem);
      }
      ButtonHistory.ContextMenu = contextMenu;
      contextMenu.PlacementTarget = ButtonHistory;
      contextMenu.IsOpen = true;
    }

    /// <summary>
    /// The menu item's Tag holds the search text. Searching again goes through the normal path,
    /// which also moves the entry to the front of the history.
    /// </summary>
    private void ButtonRecentHistorySearchAgain_Click(object sender, RoutedEventArgs e) {
      SearchField.Text = ((sender as MContextMenuItem)?.Tag) as string;
      ButtonSearch_Click(this, null);
    }

    /// <summary>
    /// Runs on every Loaded event, so the stored history replaces the in-memory list each time the
    /// tab loads. A stored lone "|" splits into an empty list.
    /// </summary>
    private void LoadRecentHistory() {
      Log.Debug("Load recent history");
      var history = SettingsManager.Instance.GetStringValue("PageState.SmdSearch.SearchHistory", null);
      if (history != null) {
        _recentHistory = history.Split(new string[]{ "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
      }

      SearchMode = SettingsManager.Instance.GetEnumValue<SearchMode>("PageState.SmdSearch.SearchMode", SearchMode.EXACT_MATCH);

      // Sources are stored as enum names joined by "|". If nothing is stored, both defaults list
      // every source, so every source starts selected.
      var allSources = string.Join("|", SearchSources.Keys);

      var sourcesAll = SettingsManager.Instance.GetStringValue("PageState.SmdSearch.SourcesAll", allSources);
      var sourcesSelected = SettingsManager.Instance.GetStringValue("PageState.SmdSearch.SourcesSelected", allSources);

      var allSourcesParts = allSources.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
      var allSourcesPartsStored = sourcesAll.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
      var sourcesSelectedPartsStored = sourcesSelected.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

      var selection = new List<MarkingCodeSource>();
      foreach (var sourcePart in allSourcesParts) {
        // A source is selected if it was saved as selected or if it is missing from the saved list
        // of all sources, so sources added since the last save start selected. Example: saved all
        // "A|B", saved selected "A", current "A|B|C" selects A and C. Stored names that no longer
        // exist are ignored.
        if (sourcesSelectedPartsStored.Contains(sourcePart) || !allSourcesPartsStored.Contains(sourcePart)) {
          if (Enum.TryParse<MarkingCodeSource>(sourcePart, out var val)) {
            selection.Add(val);
          }
        }
      }
      SelectedSearchSources = selection;
    }

    /// <summary>
    /// Also stores the full source list so the next load can tell newly added sources apart from
    /// deselected ones.
    /// </summary>
    private void SaveRecentHistory() {
      Log.Debug("Save recent history");
      var history = string.Join("|", _recentHistory);
      // An empty history is written as a lone separator, which loads back as an empty list.
      if (string.IsNullOrEmpty(history)) {
        history = "|";
      }
      SettingsManager.Instance.SetStringValue("PageState.SmdSearch.SearchHistory", history);
      SettingsManager.Instance.SetEnumValue("PageState.SmdSearch.SearchMode", SearchMode);

      var allSources = string.Join("|", SearchSources.Keys);
      // A null selection is saved as a lone separator, so only sources new to the stored list will
      // be selected on the next load.
      var selectedSources = "|";
      if (SelectedSearchSources != null) {
        selectedSources = string.Join("|", SelectedSearchSources.Cast<MarkingCodeSource>().ToList());
      }
      SettingsManager.Instance.SetStringValue("PageState.SmdSearch.SourcesAll", allSources);
      SettingsManager.Instance.SetStringValue("PageState.SmdSearch.SourcesSelected", selectedSources);

      SettingsManager.Instance.SaveSettings();
    }

    public override void OnTabClosed() {
      // State is saved before the base class handles closing.
      SaveRecentHistory();
      base.OnTabClosed();
    }

    public override bool HasUnsavedChanges() {
      // Each query saves the history and selection as a side effect, then defers to the base class
      // for the answer.
      SaveRecentHistory();
      return base.HasUnsavedChanges();
    }
  }
}
