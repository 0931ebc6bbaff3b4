/*
 * Exports the parts of checked categories either as an xlsx workbook with one worksheet per leaf
 * category or as a single indented JSON file, and can also copy each part's attachments next to
 * the output file. ExportParts builds the settings form and shows the dialog. On the export button
 * it writes the form back into the settings, asks for a target path and calls ExportPartsIntoFile,
 * which runs the chosen writer on a worker task. Both writers walk the category tree recursively,
 * visiting leaf categories before subgroups and sorting each by name. The spreadsheet writer keeps
 * the next sheet number and the current tab color in static fields, so concurrent spreadsheet
 * exports would share them. Failed attachment copies are added to settings.FailedCopy.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using log4net;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.Utils;
using MCore.Workspace;
using MyParts.Model;
using MyParts.Pages;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;

namespace MyParts.ExportImport
{
  public static class ExportPartsManager
  {
    private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);

    /// <summary>
    /// One-based number of the next worksheet. It serves both as the sheet index passed to AddSheet
    /// and as the suffix of the "rId" relationship id used to look up the new worksheet part. It
    /// advances only when a sheet is actually added.
    /// </summary>
    private static uint tabIndex;
    /// <summary>
    /// Color for the sheets of the group currently being walked. It is changed when a non-default
    /// group is entered and is not restored when the recursion returns.
    /// </summary>
    private static System.Drawing.Color tabColor;

    /// <summary>Shows the export parts dialog</summary>
    public static void ExportParts(List<PartCategory> partCategories, ExportPartsSettings exportPartsSettings)
    {
      // The form group is generated from the settings object; the field keys used below
      // ("CopyAttachments", "ExportColumns", the Xlsx options) must match its property names.
      FormGroup exportPartFormGroup = Dto2Model.CreateFormGroup(exportPartsSettings);

      FormField copyAttachmentsFormField = exportPartFormGroup.Properties["CopyAttachments"] as FormField;
      // Copying attachments only makes sense when the Attachments column is exported. The initial
      // visibility comes from the saved settings, and the handler below keeps it in sync with
      // later edits.
      copyAttachmentsFormField!.IsVisible = exportPartsSettings.ExportColumns?.Contains("Attachments") ?? false;
      FormField columnsFormField = exportPartFormGroup.Properties["ExportColumns"] as FormField;
      columnsFormField!.ComboItemsSource = ExportPartsSettings.ExportColumnsDisplayParams;

      columnsFormField.FieldValueChanged += (s, o) =>
      {
        // If the field value is not a List<object>, list is null and the copy option is hidden.
        List<object>? list = columnsFormField.GetValue() as List<object>;
        copyAttachmentsFormField.IsVisible = list?.Contains("Attachments") ?? false;
      };

      // These options affect only the spreadsheet writer, so they are shown only while the chosen
      // format is XLSX.
      exportPartFormGroup.AddVisibilityCondition("XlsxUseColorTheme", "ExportFormat", FormConditionOperator.Equal, new string[] { ExportFormats.XLSX.ToString() });
      exportPartFormGroup.AddVisibilityCondition("XlsxUseAutoFilter", "ExportFormat", FormConditionOperator.Equal, new string[] { ExportFormats.XLSX.ToString() });
      exportPartFormGroup.AddVisibilityCondition("XlsxFreezePane", "ExportFormat", FormConditionOperator.Equal, new string[] { ExportFormats.XLSX.ToString() });

      PartExportForm w = new(partCategories, exportPartFormGroup);

      MCore.GuiElements.DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(StringUtil.GetResourceText("TitleExportPart"), null,
        StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("ButtonExport"), w);

      dialog.ButtonRightEvent += async (o, s) =>
      {
        // A non-zero result from Validate is treated as validation errors; the dialog stays open
        // so the user can correct the input.
        if (exportPartFormGroup.Validate() > 0)
        {
          DialogManager.Instance.ShowNotificationToastValError();
          return;
        }

        Log.Info("Export parts");
        // The busy flag is cleared on every path that does not close the dialog: at the end of the
        // handler, or just before closing on success.
        dialog.ButtonRightIsBusy = true;
        // Form values are copied into the settings before the save dialog, because ExportFormat is
        // read right away to pick the file filter.
        Model2Dto.SetDto(exportPartsSettings, exportPartFormGroup);

        try
        {
          SaveFileDialog saveFileDialog = new()
          {
            Title = StringUtil.GetResourceText("TitleExportPart"),
            CheckPathExists = true,
            OverwritePrompt = true,
          };
          if (exportPartsSettings.ExportFormat == ExportFormats.XLSX)
          {
            saveFileDialog.Filter = StringUtil.GetResourceText("ExportDialogFilterXLSX") + " (*.xlsx)|*.xlsx";
          }
          else
          {
            saveFileDialog.Filter = StringUtil.GetResourceText("ExportDialogFilterJSON") + " (*.json)|*.json";
          }
          saveFileDialog.RestoreDirectory = true;
          DialogResult r = saveFileDialog.ShowDialog();
          // When the user cancels the save dialog, nothing is exported, the export dialog stays
          // open and only the busy flag is reset below.
          if (r == DialogResult.OK)
          {
            Log.Info("Export file: " + saveFileDialog.FileName);

            // The directory also serves as the destination for copied attachments, so attachments
            // land beside the exported file.
            exportPartsSettings.TargetDirectory = Path.GetDirectoryName(saveFileDialog.FileName)!;
            exportPartsSettings.TargetFileName = Path.GetFileName(saveFileDialog.FileName)!;

            // Exceptions thrown by the writer on the worker task are rethrown by this await and
            // reach the catch below.
            if (await ExportPartsIntoFile(exportPartsSettings, partCategories))
            {
              PageUtil.ShowNotificationToastSuccess("StatusExportPartsDone");
              dialog.ButtonRightIsBusy = false;
              dialog.Close();
              return;
            }
            else
            {
              PageUtil.ShowNotificationToastError(null, "StatusExportPartsFailed");
            }
          }
        }
        catch (Exception e)
        {
          PageUtil.ShowNotificationToastError(e, "StatusExportPartsFailed");
        }

        dialog.ButtonRightIsBusy = false;
      };

      // Cancelling still stores the form values, so the user's choices persist into the next
      // export without writing a file.
      dialog.ButtonLeftEvent += (o, s) =>
      {
        Log.Info("Cancel export parts");
        Model2Dto.SetDto(exportPartsSettings, exportPartFormGroup);
        dialog.Close();
      };
      // Closing through the window's close button behaves the same as Cancel.
      dialog.ButtonCloseEvent += (o, s) =>
      {
        Log.Info("Close export parts");
        Model2Dto.SetDto(exportPartsSettings, exportPartFormGroup);
        dialog.Close();
      };
    }

    /// <summary>
    /// Copies each attachment into the target directory and returns how many copies threw. A target
    /// file that already exists is skipped without being counted as a failure, and entries with an
    /// empty source, directory or file name are silently skipped. The function returns 0 at once if
    /// copying is disabled or the list is null.
    /// </summary>
    private static int CopyAttachments(ExportPartsSettings settings, IList<ExportAttachment> attachments)
    {
      if (!settings.CopyAttachments || attachments == null) return 0;

      int failedCopy = 0;
      foreach (ExportAttachment a in attachments)
      {
        // The target name is the directory plus the attachment's prefixed FileName. For example,
        // "00042_ds.pdf" for part 42, as built in ExportAttachment.
        string targetFileName = Path.Combine(settings.TargetDirectory, a.FileName);
        try
        {
          if (!string.IsNullOrEmpty(a.SourceFileName) && !string.IsNullOrEmpty(settings.TargetDirectory) && !string.IsNullOrEmpty(a.FileName))
          {
            if (!File.Exists(targetFileName))
            {
              Log.Debug("CopyAttachment: fileName: " + a.FileName + " sourcePath: " + a.SourceFileName);
              File.Copy(a.SourceFileName, targetFileName);
            }
            else
            {
              Log.Debug("CopyAttachment: skip: " + a.FileName);
            }
          }
        }
        catch (Exception e)
        {
          Log.Error("CopyAttachment failed: targetFileName: " + targetFileName + " failed: " + e.Message);
          failedCopy++;
        }
      }
      return failedCopy;
    }

    /// <summary>
    /// Runs the export on a thread-pool task so the dialog's thread is not blocked. The method
    /// returns false only for a null category list; an unknown format writes nothing but still
    /// returns true, and writer exceptions propagate to the caller.
    /// </summary>
    public static async Task<bool> ExportPartsIntoFile(ExportPartsSettings settings, List<PartCategory> partCategories)
    {
      if (partCategories == null) return false;

      return await Task.Run<bool>(() =>
      {
        // This call must run before either writer, because both read settings.ColumnsEnabled to
        // decide which columns and fields to include.
        settings.ConverExportColumnsToEnabledList();
        switch (settings.ExportFormat)
        {
          case ExportFormats.XLSX:
            ExportSpreadsheet(settings, partCategories);
            break;
          case ExportFormats.JSON:
            ExportJavascriptObject(settings, partCategories);
            break;
          default:
            break;
        }
        return true;
      });
    }

    private static void ExportSpreadsheet(ExportPartsSettings settings, List<PartCategory> partCategories)
    {
      // The static sheet counter and color are reset here, so each workbook starts with sheet 1
      // and the first tab color.
      tabIndex = 1;
      tabColor = settings.GetFirstTabColor();

      string fileName = Path.Combine(settings.TargetDirectory, settings.TargetFileName);
      // All category sheets are added inside this using block, and the document is disposed only
      // after the last one is written.
      using (DocumentFormat.OpenXml.Packaging.SpreadsheetDocument document = SpreadsheetUtil.CreateSpreadsheet(fileName))
      {
        // add parts
        foreach (PartCategory pc in partCategories)
        {
          ExportCategorySheet(settings, document, pc);
        }
      }
    }

    /// <summary>
    /// A category gets its own sheet only when it is not a group and IsChecked is exactly true; a
    /// null or false value skips it. Groups never get a sheet themselves and only recurse into
    /// their children.
    /// </summary>
    private static void ExportCategorySheet(ExportPartsSettings settings, DocumentFormat.OpenXml.Packaging.SpreadsheetDocument document, PartCategory partCategory)
    {
      // add category worksheet
      if (!partCategory.IsGroup && partCategory.IsChecked == true) // partCategory.IsChecked: ignore for hidden category
      {
        string tabName = SpreadsheetUtil.GetValidTabName(partCategory.NameInvariant);
        Worksheet worksheet = SpreadsheetUtil.AddSheet(document, tabIndex, tabName, tabColor);
        // The lookup by "rId" plus tabIndex relies on AddSheet having given the new worksheet part
        // that relationship id.
        DocumentFormat.OpenXml.Packaging.WorksheetPart? worksheetPart = document.WorkbookPart!.GetPartById("rId" + tabIndex) as DocumentFormat.OpenXml.Packaging.WorksheetPart;
        FillCategorySheet(settings, worksheetPart!, worksheet,
                          tabIndex, partCategory);
        tabIndex++;
      }

      if (partCategory.IsGroup && partCategory.ChildCategories != null) // process child categories
      {
        // The default package category group keeps the current color, so its children share the
        // parent's tabs' color.
        if (partCategory.PartCategoryID != PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID)
        {
          tabColor = settings.GetNextTabColor();
        }
        // Leaves sort before subgroups (false before true), so a group's own sheets are written
        // with the group's color before a subgroup changes it.
        foreach (PartCategory pc in partCategory.ChildCategories.OrderBy(pc => pc.IsGroup).ThenBy(pc => pc.Name).ToList())
        {
          ExportCategorySheet(settings, document, pc);
        }
      }
    }

    /// <summary>
    /// Writes the header row in row 1 and one data row per part from row 2. Each optional column is
    /// tested against the same flags in the header loop and in the data loop. These two blocks must
    /// stay in the same order with the same conditions, or values shift under the wrong header.
    /// </summary>
    private static void FillCategorySheet(ExportPartsSettings settings,
                                          DocumentFormat.OpenXml.Packaging.WorksheetPart worksheetPart,
                                          Worksheet worksheet, uint sheetIndex,
                                          PartCategory partCategory)
    {
      uint rowIndex = 1;
      uint columnIndex = 1;
      // The array is indexed by the ExportPartsSettings.IDX_ constants filled in by
      // ConverExportColumnsToEnabledList.
      bool[] columnsOption = settings.ColumnsEnabled;

      // set width for all columns in sheet
      Columns columns = new();
      // Columns is appended before SheetData, and DataValidations after it, because SpreadsheetML
      // expects worksheet child elements in that order.
      worksheet.Append(columns);

      // add table column definition
      TableColumns tableColumns = new();

      // add rows
      SheetData sheetData = new();
      worksheet.Append(sheetData);

      // tab headers
      DataValidations dataValidations = new(); // data validations
      Row headerRow = SpreadsheetUtil.AddRow(sheetData, rowIndex);
      // Part number is always column 1. Its header hint carries the category name, description and
      // hierarchy, so each sheet documents its source category.
      SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 20, "Part number",
          dataValidations, "Part number", "Text\nMax length: 50\n\nPart category:\n" + partCategory.Name + "\n" + partCategory.Description + "\n\nHierarchy:\n" + partCategory.ComboName);
      if (columnsOption[ExportPartsSettings.IDX_MFG_PART_NUMBER])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 30, "Manufacturer part number",
          dataValidations, "Manufacturer part number", "Text\nMax length: 100");
      }
      if (columnsOption[ExportPartsSettings.IDX_MARKING])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 15, "Marking",
          dataValidations, "Marking", "Text\nMax length: 100");
      }
      if (columnsOption[ExportPartsSettings.IDX_DESCRIPTION])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 80, "Description",
          dataValidations, "Description", "Text\nMax length: 250");
      }
      if (columnsOption[ExportPartsSettings.IDX_MANUFACTURER])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 30, "Manufacturer",
          dataValidations, "Manufacturer", "Text\nMax length: 50");
      }
      if (columnsOption[ExportPartsSettings.IDX_PACKAGE])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 15, "Package",
          dataValidations, "Package", "Text\nMax length: 50");
      }
      if (columnsOption[ExportPartsSettings.IDX_MOUNTING])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 15, "Mounting",
          dataValidations, "Mounting", "Enumeration\n\nValues:\nTHT\nSMD\nStud\nOther");
      }
      if (columnsOption[ExportPartsSettings.IDX_STORAGE_LOCATION])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 30, "Storage location",
          dataValidations, "Storage location", "Text\nMax length: 100 per level\n\nThis is the hierarchical name of the storage location. Levels can be separated with arrow (->).\n\nExample:\nHB01->MOSFET");
      }
      if (columnsOption[ExportPartsSettings.IDX_STOCK_LEVEL])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 15, "Stock level",
          dataValidations, "Stock level", "Number");
      }
      if (columnsOption[ExportPartsSettings.IDX_MIN_STOCK])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 15, "Min. stock",
          dataValidations, "Min. stock", "Number");
      }
      if (columnsOption[ExportPartsSettings.IDX_CONDITION])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 15, "Condition",
          dataValidations, "Condition", "Enumeration\n\nValues:\nNew\nUsed\nNew and Used");
      }
      if (columnsOption[ExportPartsSettings.IDX_NOTE])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 60, "Note",
          dataValidations, "Note", "Text\nMax length: 5000");
      }
      if (columnsOption[ExportPartsSettings.IDX_ATTACHMENTS])
      {
        SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 50, "Attachments",
          dataValidations, "Attachments", "Filename list\nMax length per row: 250");
      }

      // Each category parameter adds one column, in the category's parameter order. A unit adds
      // its display text in parentheses, and a dimension without a unit gets " (mm)".
      if (columnsOption[ExportPartsSettings.IDX_PARAMETERS] && partCategory.Parameters != null)
      {
        foreach (PartCategoryParameter cp in partCategory.Parameters)
        {
          string parameterHeaderText = cp.NameInvariant;
          if (cp.Unit != Units.NONE)
          {
            string unitText = UnitsUtil.UnitsDisplayParams.GetDisplayText(cp.Unit);
            parameterHeaderText += " (" + unitText + ")";
          }
          else if (cp.ParamType == ParamTypes.DIMENSION)
          {
            parameterHeaderText += " (mm)";
          }

          string excelType;
          switch (cp.ParamType)
          {
            case ParamTypes.NUMBER:
              excelType = "Number\n\nExample:\n123.45";
              break;
            case ParamTypes.MIN_MAX_RANGE:
              excelType = "Range\n\nExample:\n12.5 ... 25.0";
              break;
            case ParamTypes.MIN_TYP_MAX:
              excelType = "Min./Typ./Max.\n\nExample:\n12.5 / 25.0 / 50.0";
              break;
            case ParamTypes.ENUMERATION:
              excelType = "Enumeration\n\nValues:\n" + string.Join(", ", cp.EnumValuesList);
              // Long enumeration hints are cut to 254 characters plus an ellipsis, 255 characters
              // in total.
              if (excelType.Length > 255) excelType = excelType.Substring(0, 254) + "…";
              break;
            case ParamTypes.BOOLEAN:
              excelType = "Boolean\n\nValues:\nYes\nNo";
              break;
            case ParamTypes.DATE:
              excelType = "Date\n\nExample:\n2025-01-31";
              break;
            case ParamTypes.DIMENSION:
              excelType = "Lenght x Width x Height\n\nExample:\n12.5 x 25.0 x 50.0";
              break;
            case ParamTypes.TEXT:
            default:
              excelType = "Text\nMax length: 250";
              break;
          }

          SpreadsheetUtil.AddHeaderCell(columns, tableColumns, headerRow, columnIndex++, 20, parameterHeaderText,
                                        dataValidations, cp.DescriptionInvariant, excelType);
        }
      }

      // columnIndex is post-incremented after every header. For example, Part number plus three
      // enabled columns leaves it at 5, giving a last column of 4.
      uint lastColumnIndex = columnIndex - 1;
      // A plain autofilter is added only without the color theme. With the theme, the autofilter
      // flag is passed to AddThemeTableFormatting instead.
      if (!settings.XlsxUseColorTheme && settings.XlsxUseAutoFilter)
      {
        SpreadsheetUtil.AddAutoFilter(worksheet, 1, 1, 1, lastColumnIndex);
      }

      // add data validations
      worksheet.Append(dataValidations);

      // fill data rows
      List<Part>? categoryParts = DatabaseContext.Instance.Parts.Where(p => p.PartCategoryID == partCategory.PartCategoryID).ToList();
      if (categoryParts != null)
      {
        foreach (Part part in categoryParts)
        {
          // The export item receives the same column flags, so fields that are not exported can be
          // left out.
          ExportPart item = new(part, columnsOption);
          // rowIndex was 1 for the header, so the first part goes into row 2.
          rowIndex++;
          columnIndex = 1;
          Row dataRow = SpreadsheetUtil.AddRow(sheetData, rowIndex);
          SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, item.PartNumber);
          if (columnsOption[ExportPartsSettings.IDX_MFG_PART_NUMBER])
          {
            SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, item.ManufacturerPartNumber);
          }
          if (columnsOption[ExportPartsSettings.IDX_MARKING])
          {
            SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, item.Marking);
          }
          if (columnsOption[ExportPartsSettings.IDX_DESCRIPTION])
          {
            SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, item.Description);
          }
          if (columnsOption[ExportPartsSettings.IDX_MANUFACTURER])
          {
            SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, item.Manufacturer);
          }
          if (columnsOption[ExportPartsSettings.IDX_PACKAGE])
          {
            SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, item.Package);
          }
          if (columnsOption[ExportPartsSettings.IDX_MOUNTING])
          {
            SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, item.Mounting);
          }
          if (columnsOption[ExportPartsSettings.IDX_STORAGE_LOCATION])
          {
            SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, item.StorageLocation);
          }
          if (columnsOption[ExportPartsSettings.IDX_STOCK_LEVEL])
          {
            // A missing stock value is written as 0 instead of an empty cell.
            SpreadsheetUtil.AddDataCellInteger(dataRow, columnIndex++, item.StockLevel.GetValueOrDefault());
          }
          if (columnsOption[ExportPartsSettings.IDX_MIN_STOCK])
          {
            SpreadsheetUtil.AddDataCellInteger(dataRow, columnIndex++, item.MinStockLevel.GetValueOrDefault());
          }
          if (columnsOption[ExportPartsSettings.IDX_CONDITION])
          {
            SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, item.Condition);
          }
          if (columnsOption[ExportPartsSettings.IDX_NOTE])
          {
            SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, item.Note);
          }
          if (columnsOption[ExportPartsSettings.IDX_ATTACHMENTS])
          {
            // All attachment file names of a part go into one cell, separated by newlines; the
            // files themselves are copied during this same row pass.
            List<string> attachmentsList = item.Attachments.Select(a => a.FileName).ToList();
            SpreadsheetUtil.AddDataCell(dataRow, columnIndex++, string.Join("\n", attachmentsList));
            if (settings.CopyAttachments)
            {
              settings.FailedCopy += CopyAttachments(settings, item.Attachments);
            }
          }

          if (columnsOption[ExportPartsSettings.IDX_PARAMETERS] && partCategory.Parameters != null)
          {
            // add parameter data for every category parameter in same order as the header fields
            foreach (PartCategoryParameter categoryParam in partCategory.Parameters)
            {
              // Values are matched to the header column by invariant parameter name, using an
              // ordinal, case-sensitive comparison.
              ExportPartParameter? itemParam = item.Parameters.FirstOrDefault(ep => ep.Name.Equals(categoryParam.NameInvariant));

              // A missing or empty value leaves the cell blank but still advances the column,
              // keeping later parameters aligned with their headers.
              if (string.IsNullOrEmpty(itemParam?.Value))
              {
                columnIndex++;
                continue;
              }

              string paramValue = itemParam.Value;
              switch (categoryParam.ParamType)
              {
                case ParamTypes.NUMBER:
                  // Unparsable numbers and booleans leave the cell blank, and the column index is
                  // still advanced below.
                  if (DoubleUtil.TryParseInvariant(itemParam.Value, out double doubleValue))
                  {
                    SpreadsheetUtil.AddDataCellDouble(dataRow, columnIndex, doubleValue);
                  }
                  break;
                case ParamTypes.BOOLEAN:
                  if (bool.TryParse(itemParam.Value, out bool booleanValue))
                  {
                    paramValue = booleanValue ? "Yes" : "No";
                    SpreadsheetUtil.AddDataCell(dataRow, columnIndex, paramValue);
                  }
                  break;
                default:
                  SpreadsheetUtil.AddDataCell(dataRow, columnIndex, paramValue);
                  break;
              }
              columnIndex++;
            }
          }
        }

      }

      // The table range covers at least 40 rows. For example, 5 parts give rowIndex 6, so 40 is
      // used, while 100 parts give 101.
      uint rowCount = rowIndex < 40 ? 40 : rowIndex; // minimum height for table to get a visual selected cell
      if (settings.XlsxUseColorTheme)
      {
        SpreadsheetUtil.AddThemeTableFormatting(worksheetPart, worksheet, tableColumns, sheetIndex, 1, rowCount, 1, lastColumnIndex,
          settings.XlsxUseAutoFilter);
      }
      // The pane freeze and the initial selection are alternatives: a frozen pane replaces the
      // explicit selection.
      if (settings.XlsxFreezePane)
      {
        SpreadsheetUtil.FreezePane(worksheet, 2, 2);
      }
      else
      {
        SpreadsheetUtil.AddSelection(worksheet, 2, 1);
      }
    }

    /// <summary>
    /// Writes every part of the checked leaf categories as one flat list under a top-level Parts
    /// property, in tree order. Null properties are omitted and the JSON is indented. The file is
    /// created before the parts are collected.
    /// </summary>
    private static void ExportJavascriptObject(ExportPartsSettings settings, List<PartCategory> partCategories)
    {
      string fileName = Path.Combine(settings.TargetDirectory, settings.TargetFileName);
      using (StreamWriter file = File.CreateText(fileName))
      {
        List<ExportPart> exportList = [];
        foreach (PartCategory pc in partCategories)
        {
          GetExportParts(settings, exportList, pc);
        }
        JsonSerializerSettings s = new() { NullValueHandling = NullValueHandling.Ignore };
        string json = JsonConvert.SerializeObject(new ExportJson { Parts = exportList }, Formatting.Indented, s);
        file.Write(json);
      }
    }

    /// <summary>
    /// Uses the same selection rule and child order as the sheet writer but only collects parts,
    /// with no tab handling. Attachments are copied as each part is added.
    /// </summary>
    private static void GetExportParts(ExportPartsSettings settings, List<ExportPart> exportList, PartCategory partCategory)
    {
      if (!partCategory.IsGroup && partCategory.IsChecked == true) // partCategory.IsChecked: ignore for hidden category
      {
        List<Part>? categoryParts = DatabaseContext.Instance.Parts.Where(p => p.PartCategoryID == partCategory.PartCategoryID).ToList();
        if (categoryParts != null)
        {
          foreach (Part part in categoryParts)
          {
            ExportPart item = new(part, settings.ColumnsEnabled);
            exportList.Add(item);
            if (settings.CopyAttachments)
            {
              settings.FailedCopy += CopyAttachments(settings, item.Attachments);
            }
          }
        }
      }

      if (partCategory.IsGroup && partCategory.ChildCategories != null) // process child categories
      {
        foreach (PartCategory pc in partCategory.ChildCategories.OrderBy(pc => pc.IsGroup).ThenBy(pc => pc.Name).ToList())
        {
          GetExportParts(settings, exportList, pc);
        }
      }
    }

  }

  /// <summary>
  /// Attachment entry written into the export. SourceFileName is excluded from JSON because it is
  /// only needed locally, to copy the file.
  /// </summary>
  public class ExportAttachment
  {
    public ExportAttachment() // parameterless constructor
    {
    }

    public string Name { get; set; } = string.Empty;
    public string Type { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
    [JsonIgnore]
    public string SourceFileName { get; set; } = string.Empty;

    public ExportAttachment(Part part, PartAttachment attachment) : this()
    {
      Name = attachment.Name ?? "";
      // An UNKNOWN type is written as an empty string instead of its enum name.
      Type = attachment.Type == AttachmentType.UNKNOWN ? "" : attachment.Type.ToString();
      // The part ID, padded to five digits, keeps attachments of different parts apart in the
      // shared target folder. For example, part 42 and "ds.pdf" give "00042_ds.pdf".
      FileName = part.PartID.ToString("D5") + "_" + attachment?.FileName;
      string? partAttachmentSubdir = AssetManager.GetPartAttachmentSubdir(part);
      // The source path uses the attachment's stored file name without the prefix, resolved inside
      // the part's attachment subdirectory.
      SourceFileName = AssetManager.GetAttachmentFullPath(Model.Enums.AttachmentPlace.PartAttachment, partAttachmentSubdir, attachment!.FileName);
    }
  }

  /// <summary>
  /// Root object of the JSON import format: a single Parts list, the same shape as ExportJson.
  /// </summary>
  internal class ImportJson
  {
    public List<ImportPart> Parts { get; set; }
  }

  /// <summary>
  /// Root object serialized by ExportJavascriptObject, giving the file a top-level "Parts" array.
  /// </summary>
  internal class ExportJson
  {
    public List<ExportPart> Parts { get; set; }
  }
}
