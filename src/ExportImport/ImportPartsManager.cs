using log4net;
using MCore.GuiElements;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.Utils;
using MCore.Workspace;
using MyParts.Model;
using MyParts.Pages;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using Forms = System.Windows.Forms;

namespace MyParts.ExportImport
{
    public static class ImportPartsManager
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static async Task ImportParts(List<PartCategory> dbPartCategories, ImportPartsSettings importPartsSettings)
        {
            try
            {
                Forms.OpenFileDialog dialogOpenFile = new Forms.OpenFileDialog();
                dialogOpenFile.Title = StringUtil.GetResourceText("TitleImportPart");
                dialogOpenFile.CheckPathExists = true;
                dialogOpenFile.RestoreDirectory = true;
                var filters = new System.Text.StringBuilder();
                filters.Append(StringUtil.GetResourceText("LabelPartAttachmentAllSupportedFiles"));
                filters.Append(" (*.json;*.xlsx)|*.json;*.xlsx");
                filters.Append(StringUtil.CH_PIPE);
                filters.Append(StringUtil.GetResourceText("ExportDialogFilterJSON"));
                filters.Append(" (*.json)|*.json");
                filters.Append(StringUtil.CH_PIPE);
                filters.Append(StringUtil.GetResourceText("ExportDialogFilterXLSX"));
                filters.Append(" (*.xlsx)|*.xlsx");
                filters.Append(StringUtil.CH_PIPE);
                filters.Append(StringUtil.GetResourceText("LabelPartAttachmentAllFiles"));
                filters.Append(" (*.*) |*.*");
                dialogOpenFile.Filter = filters.ToString();
                var fileResult = dialogOpenFile.ShowDialog();
                if (fileResult == Forms.DialogResult.OK)
                {
                    Log.Info("Import file: " + dialogOpenFile.FileName);
                    importPartsSettings.SourceDirectory = Path.GetDirectoryName(dialogOpenFile.FileName);
                    importPartsSettings.SourceFileName = Path.GetFileName(dialogOpenFile.FileName);
                    var ext = Path.GetExtension(dialogOpenFile.FileName);
                    if (StringUtil.EqualsWithIgnoreCase(".xlsx", ext))
                    {
                        importPartsSettings.ImportFormat = ExportFormats.XLSX;
                    }
                    else if (StringUtil.EqualsWithIgnoreCase(".json", ext))
                    {
                        importPartsSettings.ImportFormat = ExportFormats.JSON;
                    }
                    else
                    {
                        PageUtil.ShowNotificationToastError(null, "StatusImportPartsUnsupportedFormat");
                        return;
                    }

                    ImportPartCategoryRoot importPartCategoryRoot = await ImportPartsFromFile(importPartsSettings);
                    if (importPartCategoryRoot != null)
                    {
                        importPartCategoryRoot.DbPartCategories = dbPartCategories;
                        ProcessImportedPartsValidateCategories(importPartCategoryRoot, importPartsSettings);
                    }
                }
            }
            catch (IOException e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusImportPartsOpenFailed");
            }
            catch (Exception e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusImportPartsFailed");
            }
        }

        public static async Task<ImportPartCategoryRoot> ImportPartsFromFile(ImportPartsSettings settings)
        {
            return await Task.Run(() =>
            {
                ImportPartCategoryRoot importPartCategoryRoot = new ImportPartCategoryRoot();
                switch (settings.ImportFormat)
                {
                    case ExportFormats.XLSX:
                        ImportSpreadsheet(settings, importPartCategoryRoot);
                        break;
                    case ExportFormats.JSON:
                        ImportJavascriptObject(settings, importPartCategoryRoot);
                        break;
                    default:
                        PageUtil.ShowNotificationToastError(null, "StatusImportPartsUnsupportedFormat");
                        importPartCategoryRoot = null;
                        break;
                }

                if (importPartCategoryRoot != null && importPartCategoryRoot.ChildCategories.Count == 0)
                {
                    Log.Debug("No parts found in file: " + settings.SourceFileName);
                    PageUtil.ShowNotificationToastError(null, "StatusImportPartsNotFound");
                    importPartCategoryRoot = null;
                }

                if (importPartCategoryRoot != null)
                {
                    importPartCategoryRoot.SourceDirectory = settings.SourceDirectory;
                }
                
                return importPartCategoryRoot;
            });
        }

        private static void ImportSpreadsheet(ImportPartsSettings settings, ImportPartCategoryRoot importPartCategoryRoot)
        {
            using (var doc = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(Path.Combine(settings.SourceDirectory, settings.SourceFileName), false))
            {
                var workbookPart = doc.WorkbookPart ?? doc.AddWorkbookPart();
                var stringTable = workbookPart.GetPartsOfType<DocumentFormat.OpenXml.Packaging.SharedStringTablePart>().FirstOrDefault();
                var sheets = workbookPart.Workbook.Sheets?.OfType<DocumentFormat.OpenXml.Spreadsheet.Sheet>();
                foreach (DocumentFormat.OpenXml.Spreadsheet.Sheet sheet in sheets)
                {
                    string relationshipId = sheet.Id;
                    DocumentFormat.OpenXml.Packaging.WorksheetPart worksheetPart = workbookPart.WorksheetParts?.OfType<DocumentFormat.OpenXml.Packaging.WorksheetPart>()
                            .FirstOrDefault(ws => string.Equals(workbookPart.GetIdOfPart(ws), relationshipId));
                    if (worksheetPart is not null)
                    {
                        ImportSpreadsheetTab(settings, importPartCategoryRoot, sheet.Name, worksheetPart.Worksheet, stringTable);
                    }
                }
            }
        }

        private static void ImportSpreadsheetTab(ImportPartsSettings settings, ImportPartCategoryRoot importPartCategoryRoot, string tabName, 
            DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet, DocumentFormat.OpenXml.Packaging.SharedStringTablePart stringTable)
        {
            DocumentFormat.OpenXml.Spreadsheet.SheetData sheetData = worksheet.Elements<DocumentFormat.OpenXml.Spreadsheet.SheetData>().First();
            if (sheetData is null)
            {
                return;
            }

            List<ImportPart> importParts = new List<ImportPart>();
            var columnToParamMap = null as Dictionary<int, string>;

            foreach (DocumentFormat.OpenXml.Spreadsheet.Row row in sheetData.Elements<DocumentFormat.OpenXml.Spreadsheet.Row>())
            {
                if ((columnToParamMap is null) && ("Part number".Equals(SpreadsheetUtil.GetCellText(row.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Cell>(), stringTable))))
                {
                    // this is the first column of the header column -> record the column headers
                    columnToParamMap = new Dictionary<int, string>();
                    foreach (DocumentFormat.OpenXml.Spreadsheet.Cell cell in row.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>())
                    {
                        // remember the column headers
                        SpreadsheetUtil.CellReferenceToIndex(cell.CellReference, out UInt32 _, out UInt32 columnIdx);
                        columnToParamMap.Add((int) columnIdx, SpreadsheetUtil.GetCellText(cell, stringTable));
                    }
                }
                else if (columnToParamMap is not null) 
                {
                    // read a data row
                    ImportPart imPart = new ImportPart();

                    foreach (DocumentFormat.OpenXml.Spreadsheet.Cell cell in row.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>())
                    {
                        string value = SpreadsheetUtil.GetCellText(cell, stringTable);
                        value = value?.Trim();
                        if (string.IsNullOrWhiteSpace(value))
                        {
                            continue;
                        }

                        SpreadsheetUtil.CellReferenceToIndex(cell.CellReference, out UInt32 _, out UInt32 columnIdx);
                        if (!columnToParamMap.TryGetValue((int) columnIdx, out string columnHeader)) 
                        { 
                            continue; 
                        }

                        switch (columnHeader)
                        {
                            case "Part number":
                                imPart.PartNumber = value;
                                break;
                            case "Manufacturer part number":
                                imPart.ManufacturerPartNumber = value;
                                break;
                            case "Marking":
                                imPart.Marking = value;
                                break;
                            case "Description":
                                imPart.Description = value;
                                break;
                            case "Manufacturer":
                                imPart.Manufacturer = value;
                                break;
                            case "Package":
                                imPart.Package = value;
                                break;
                            case "Mounting":
                                imPart.Mounting = value;
                                break;
                            case "Storage location":
                                imPart.StorageLocation = value;
                                break;
                            case "Stock level":
                                if (int.TryParse(value, out int stockLevel))
                                {
                                    imPart.StockLevel = stockLevel;
                                }
                                break;
                            case "Min. stock":
                                if (int.TryParse(value, out int minStock))
                                {
                                    imPart.MinStockLevel = minStock;
                                }
                                break;
                            case "Condition":
                                imPart.Condition = value;
                                break;
                            case "Note":
                                imPart.Note = value;
                                break;
                            case "Attachments":
                                string[] fileNames = value.Split(StringUtil.CH_LINE_FEED);
                                var attachments = new List<ExportAttachment>();
                                foreach (string fileName in fileNames)
                                {
                                    var attachmentType = AttachmentTypeUtil.FileNameToAttachmentType(fileName);
                                    if (attachmentType != AttachmentType.UNKNOWN)
                                    {
                                        string target = Path.GetFileName(fileName);
                                        ExportAttachment exportAttachment = new ExportAttachment()
                                        {
                                            FileName = target,
                                            Name = target,
                                            SourceFileName = fileName,
                                            Type = attachmentType.ToString(),
                                        };
                                        attachments.Add(exportAttachment);
                                    }
                                }
                                imPart.Attachments = attachments;
                                break;
                            default:
                                // part parameter
                                if (imPart.Parameters == null)
                                {
                                    imPart.Parameters = new List<ExportPartParameter>();
                                }
                                ExportPartParameter impPartParameter = new ExportPartParameter()
                                {
                                    Name = GetParamNameFromColumnHeader(columnHeader)?.Trim(),
                                    Description = columnHeader?.Trim(),
                                    Value = value?.Trim(),
                                    Unit = GetUnitFromColumnHeader(columnHeader),
                                };
                                imPart.Parameters.Add(impPartParameter);
                                break;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(imPart.PartNumber))
                    {
                        importParts.Add(imPart);
                    }
                }
            }

            if (importParts.Count > 0)
            {
                ImportPartCategory importPartCategory = new ImportPartCategory() { Name = tabName };
                foreach (ImportPart importPart in importParts)
                {
                    importPartCategory.AddPart(importPart);
                }
                importPartCategoryRoot.ChildCategories.Add(importPartCategory);
            }
        }

        private static string GetParamNameFromColumnHeader(string columnHeader)
        {
            // column header parameter description: <name> (in <unit>) or just <name>
            int endPosName = columnHeader?.LastIndexOf("(") ?? -1;
            if (endPosName > 0)
            {
                return columnHeader.Substring(0, endPosName);
            }
            return columnHeader;
        }

        private static string GetUnitFromColumnHeader(string columnHeader)
        {
            // column header parameter description: <name> (in <unit>) or just <name>
            int startPosUnit = columnHeader?.LastIndexOf("(") ?? -1;
            int endPosUnit = columnHeader?.LastIndexOf(")") ?? -1;
            if ((startPosUnit > 0) && (endPosUnit > (startPosUnit + 1)))
            {
                return columnHeader.Substring(startPosUnit + 1, endPosUnit - startPosUnit - 1)?.Trim();
            }
            return "";
        }

        private static void ImportJavascriptObject(ImportPartsSettings settings, ImportPartCategoryRoot importPartCategoryRoot)
        {
            ImportJson imPartsJson = null;
            using (StreamReader reader = File.OpenText(Path.Combine(settings.SourceDirectory, settings.SourceFileName)))
            {
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings()
                {
                    MissingMemberHandling = MissingMemberHandling.Ignore
                };
                imPartsJson = JsonConvert.DeserializeObject(reader.ReadToEnd(), typeof(ImportJson), jsonSettings) as ImportJson;
            }

            if (imPartsJson?.Parts != null)
            {
                Log.Debug("Import found parts: " + imPartsJson?.Parts.Count);

                foreach (ImportPart imPart in imPartsJson.Parts)
                {
                    ImportPartCategory importPartCategory = importPartCategoryRoot.ChildCategories.FirstOrDefault(c => c.Name.Equals(imPart.PartCategoryName));
                    if (importPartCategory is null)
                    {
                        importPartCategory = new ImportPartCategory() { Name = imPart.PartCategoryName };
                        importPartCategoryRoot.ChildCategories.Add(importPartCategory);
                    }
                    importPartCategory.AddPart(imPart);
                }
            }

            // set the source filename to filename only, so that the attachment checks for "http" works
            foreach (ImportPartCategory importPartCategory in importPartCategoryRoot.ChildCategories)
            {
                foreach (ImportPart importPart in importPartCategory.Parts)
                {
                    if (importPart.Attachments is not null)
                    {
                        foreach (ExportAttachment att in importPart.Attachments)
                        {
                            att.SourceFileName = att.FileName;
                            if (!string.IsNullOrEmpty(att.FileName) && !att.FileName.StartsWithIgnoreCase("http"))
                            {
                                att.FileName = Path.GetFileName(att.FileName);
                            }
                        }
                    }
                }
            }
        }

        public static void ProcessImportedPartsValidateCategories(ImportPartCategoryRoot importPartCategoryRoot, ImportPartsSettings importPartsSettings)
        {
            // set the mapping for the categories
            foreach (ImportPartCategory importPartCategory in importPartCategoryRoot.ChildCategories)
            {
                importPartCategory.RootCategory = importPartCategoryRoot;
                importPartCategory.ComboPartCategories = importPartCategoryRoot.DbPartCategories;
                foreach (ImportPart imPart in importPartCategory.Parts)
                {
                    imPart.ParentCategory = importPartCategory;
                }

                PartCategory partCategory = null;
                if (importPartsSettings.ImportFormat == ExportFormats.XLSX)
                {
                    partCategory = importPartCategoryRoot.DbPartCategories.FirstOrDefault(cpc => SpreadsheetUtil.GetValidTabName(cpc.NameInvariant).Equals(importPartCategory.Name));
                }
                else
                {
                    partCategory = importPartCategoryRoot.DbPartCategories.FirstOrDefault(cpc => cpc.NameInvariant.Equals(importPartCategory.Name));
                }

                if (partCategory is not null)
                {
                    importPartCategory.PartCategoryID = partCategory.PartCategoryID;
                    importPartCategory.PartCategoryIdMappable = true;
                }
            }

            FormGroup formGroup = Dto2Model.CreateFormGroup(importPartsSettings);
            var importForm = new PartImportValidateCategoryForm(importPartCategoryRoot, formGroup);

            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(
                    StringUtil.GetResourceText("TitleImportPart"),
                    null,
                    StringUtil.GetResourceText("DialogButtonCancel"),
                    StringUtil.GetResourceText("DialogButtonNext"),
                    importForm,
                    null,
                    1000);
            dialog.ButtonRightEvent += async (object o, EventArgs s) =>
            {
                Log.Info("Import parts - Step 1");
                // validate the form
                importPartCategoryRoot.Validate();
                if (importPartCategoryRoot.HasErrors)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                    return;
                }

                // at least one category must be selected
                if (!importPartCategoryRoot.ChildCategories.Any(cat => cat.IsChecked == true))
                {
                    DialogManager.Instance.ShowNotificationToast(
                        NotificationToast.NotificationType.Warning,
                        StringUtil.GetResourceText("ToastHeaderWarning"),
                        StringUtil.GetResourceText("StatusImportPartsCategoryNotSelected"));
                    return;
                }

                // remove all unselected categories
                importPartCategoryRoot.ChildCategories.RemoveAll(cat => cat.IsChecked != true);

                dialog.ButtonRightIsBusy = true;

                List<ImportPartManufacturer> manufacturers = null;
                await Task.Run(() =>
                {
                    manufacturers = PrepareManufacturerItemSource(importPartCategoryRoot);
                });

                dialog.Close();

                if (manufacturers is not null)
                {
                    importPartCategoryRoot.ImportManufacturers = manufacturers;
                    ProcessImportedPartsValidateManufacturers(importPartCategoryRoot, importPartsSettings);
                }
            };
            dialog.ButtonLeftEvent += (object o, EventArgs s) =>
            {
                Log.Info("Cancel import parts - validate categories");
                dialog.Close();
            };
            dialog.ButtonCloseEvent += (object o, EventArgs s) =>
            {
                Log.Info("Close import parts - validate categories");
                dialog.Close();
            };
        }

        private static List<ImportPartManufacturer> PrepareManufacturerItemSource(ImportPartCategoryRoot importPartCategoryRoot)
        {
            importPartCategoryRoot.DbPartsManufacturers = PageUtil.GetComboManufacturers(DatabaseContext.ImportInstance);
            if (importPartCategoryRoot.DbPartsManufacturers == null)
            {
                return null;
            }

            var manufacturerNames = new List<string>();
            foreach (var category in importPartCategoryRoot.ChildCategories)
            {
                foreach (var part in category.Parts)
                {
                    string manufacturerName = part.Manufacturer?.Trim();
                    if (!string.IsNullOrEmpty(manufacturerName))
                    {
                        manufacturerNames.Add(manufacturerName);
                    }

                    part.Manufacturer = manufacturerName;
                }
            }
            manufacturerNames = manufacturerNames.Distinct().OrderBy(s => s).ToList();

            var manufacturers = new List<ImportPartManufacturer>();
            foreach (string name in manufacturerNames)
            {
                var existingManufacturer = importPartCategoryRoot.DbPartsManufacturers.FirstOrDefault(m => m.IsMatch(name));

                int manId = Manufacturer.DEFAULT_MANUFACTURER_ID;
                var mappable = false;
                if (existingManufacturer is not null)
                {
                    manId = existingManufacturer.ManufacturerID;
                    mappable = true;
                }

                manufacturers.Add(new ImportPartManufacturer()
                {
                    Name = name,
                    ComboManufacturers = importPartCategoryRoot.DbPartsManufacturers,
                    ManufacturerID = manId,
                    PartManufacturerIdMappable = mappable,
                });
            }
            return manufacturers;
        }

        public static void ProcessImportedPartsValidateManufacturers(ImportPartCategoryRoot importPartCategoryRoot, ImportPartsSettings importPartsSettings)
        {
            var importForm = new PartImportValidateManufacturerForm(importPartCategoryRoot.ImportManufacturers);

            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(
                    StringUtil.GetResourceText("TitleImportPart"),
                    null,
                    StringUtil.GetResourceText("DialogButtonCancel"),
                    StringUtil.GetResourceText("DialogButtonNext"),
                    importForm,
                    null,
                    1000);
            dialog.ButtonRightEvent += async (object o, EventArgs s) =>
            {
                Log.Info("Import parts - Step 2");
                // validate the form
                var isValid = true;
                foreach (var importManufacturer in importPartCategoryRoot.ImportManufacturers)
                {
                    importManufacturer.ValidateManufacturerId();
                    if (importManufacturer.HasErrors)
                    {
                        isValid = false;
                        break;
                    }
                }

                if (!isValid)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                    return;
                }

                dialog.ButtonRightIsBusy = true;

                List<ImportPartPackage> packages = null;
                await Task.Run(() =>
                {
                    packages = PreparePackageItemSource(importPartCategoryRoot);
                });

                dialog.Close();

                if (packages is not null)
                {
                    importPartCategoryRoot.ImportPackages = packages;
                    ProcessImportedPartsValidatePackages(importPartCategoryRoot, importPartsSettings);
                }
            };
            dialog.ButtonLeftEvent += (object o, EventArgs s) =>
            {
                Log.Info("Cancel import parts step 2");
                dialog.Close();
            };
            dialog.ButtonCloseEvent += (object o, EventArgs s) =>
            {
                Log.Info("Close import parts step 2");
                dialog.Close();
            };
        }

        private static List<ImportPartPackage> PreparePackageItemSource(ImportPartCategoryRoot importPartCategoryRoot)
        {
            importPartCategoryRoot.DbPartsPackageCategories = PageUtil.GetComboPackageCategories(DatabaseContext.ImportInstance);
            if (importPartCategoryRoot.DbPartsPackageCategories == null)
            {
                return null;
            }
            importPartCategoryRoot.DbPartsPackages = PageUtil.GetComboPackages(DatabaseContext.ImportInstance);
            if (importPartCategoryRoot.DbPartsPackages == null)
            {
                return null;
            }

            var part_packages = new List<string>();
            foreach (var category in importPartCategoryRoot.ChildCategories)
            {
                foreach (var part in category.Parts)
                {
                    string package = part.Package?.Trim();
                    if (!string.IsNullOrEmpty(package))
                    {
                        part_packages.Add(package);
                    }
                    part.Package = package;
                }
            }
            part_packages = part_packages.Distinct().OrderBy(s => s).ToList();

            var packages = new List<ImportPartPackage>();
            foreach (string name in part_packages)
            {
                var existing_package = importPartCategoryRoot.DbPartsPackages.FirstOrDefault(m => m.IsMatch(name));

                int pkgId = Package.DEFAULT_PACKAGE_ID;
                var mappable = false;
                if (existing_package is not null)
                {
                    pkgId = existing_package.PackageID;
                    mappable = true;
                }

                packages.Add(new ImportPartPackage()
                {
                    Name = name,
                    ComboPackages = importPartCategoryRoot.DbPartsPackages,
                    PackageID = pkgId,
                    Package = existing_package,
                    PartPackageIdMappable = mappable,
                });
            }
            return packages;
        }

        public static void ProcessImportedPartsValidatePackages(ImportPartCategoryRoot importPartCategoryRoot, ImportPartsSettings importPartsSettings)
        {
            var importForm = new PartImportValidatePackageForm(importPartCategoryRoot.ImportPackages);

            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(
                    StringUtil.GetResourceText("TitleImportPart"),
                    null,
                    StringUtil.GetResourceText("DialogButtonCancel"),
                    StringUtil.GetResourceText("DialogButtonNext"),
                    importForm,
                    null,
                    1000);
            dialog.ButtonRightEvent += async (object o, EventArgs s) =>
            {
                Log.Info("Import parts - Step 3");
                // validate the form
                var isValid = true;
                foreach (var importPackage in importPartCategoryRoot.ImportPackages)
                {
                    importPackage.ValidatePackageId();
                    if (importPackage.HasErrors)
                    {
                        isValid = false;
                        break;
                    }
                }

                if (!isValid)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                    return;
                }

                dialog.ButtonRightIsBusy = true;

                List<ImportPartStorageLocation> storageLocations = null;
                await Task.Run(() =>
                {
                    storageLocations = PrepareStorageLocationItemSource(importPartCategoryRoot);
                });

                dialog.Close();

                if (storageLocations is not null)
                {
                    importPartCategoryRoot.ImportStorageLocations = storageLocations;
                    ProcessImportedPartsValidateStorageLocations(importPartCategoryRoot, importPartsSettings);
                }
            };
            dialog.ButtonLeftEvent += (object o, EventArgs s) =>
            {
                Log.Info("Cancel import parts step 3");
                dialog.Close();
            };
            dialog.ButtonCloseEvent += (object o, EventArgs s) =>
            {
                Log.Info("Close import parts step 3");
                dialog.Close();
            };
        }

        private static List<ImportPartStorageLocation> PrepareStorageLocationItemSource(ImportPartCategoryRoot importPartCategoryRoot)
        {
            importPartCategoryRoot.DbPartsStorageLocations = PageUtil.GetComboStorageLocations(DatabaseContext.ImportInstance);
            if (importPartCategoryRoot.DbPartsStorageLocations == null)
            {
                return null;
            }

            var importLocations = new List<string>();
            foreach (var category in importPartCategoryRoot.ChildCategories)
            {
                foreach (var part in category.Parts)
                {
                    string location = part.StorageLocation?.Trim();
                    if (!string.IsNullOrEmpty(location))
                    {
                        string[] levels = StringUtil.SplitAndTrim(location, StorageLocation.STORAGE_LOCATION_EXPORT_SEPARATOR);
                        location = string.Join(StorageLocation.STORAGE_LOCATION_COMBO_SEPARATOR, levels);
                        importLocations.Add(location);
                        part.StorageLocation = location;
                    }
                }
            }
            importLocations = importLocations.Distinct().OrderBy(s => s).ToList();

            var storageLocations = new List<ImportPartStorageLocation>();
            foreach (var name in importLocations)
            {
                // check, if the name matches an existing location
                StorageLocation existingLocation = importPartCategoryRoot.DbPartsStorageLocations.FirstOrDefault(m => m.ComboName.Equals(name));

                int locId = StorageLocation.DEFAULT_STORAGE_LOCATION_ID;
                var mappable = false;
                var createNew = true;
                if (existingLocation is not null)
                {
                    locId = existingLocation.StorageLocationID;
                    mappable = true;
                    createNew = false;
                }

                storageLocations.Add(new ImportPartStorageLocation()
                {
                    Name = name,
                    CreateNew = createNew,
                    ComboStorageLocations = importPartCategoryRoot.DbPartsStorageLocations,
                    StorageLocationID = locId,
                    PartStorageLocationIdMappable = mappable,
                });
            }
            return storageLocations;
        }
        
        public static void ProcessImportedPartsValidateStorageLocations(ImportPartCategoryRoot importPartCategoryRoot, ImportPartsSettings importPartsSettings)
        {
            var importForm = new PartImportValidateStorageLocationForm(importPartCategoryRoot.ImportStorageLocations);

            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(
                    StringUtil.GetResourceText("TitleImportPart"),
                    null,
                    StringUtil.GetResourceText("DialogButtonCancel"),
                    StringUtil.GetResourceText("DialogButtonNext"),
                    importForm,
                    null,
                    1000);
            dialog.ButtonRightEvent += (object o, EventArgs s) =>
            {
                Log.Info("Import parts - Step 4");
                // validate the form
                var isValid = true;
                foreach (var importStorageLocation in importPartCategoryRoot.ImportStorageLocations)
                {
                    importStorageLocation.ValidateStorageLocationId();
                    if (importStorageLocation.HasErrors)
                    {
                        isValid = false;
                        break;
                    }
                }

                if (!isValid)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                    return;
                }

                dialog.ButtonRightIsBusy = true;
                dialog.Close();

                ProcessImportedPartsValidateParts(importPartCategoryRoot, importPartsSettings);
            };
            dialog.ButtonLeftEvent += (object o, EventArgs s) =>
            {
                Log.Info("Cancel import parts step 4");
                dialog.Close();
            };
            dialog.ButtonCloseEvent += (object o, EventArgs s) =>
            {
                Log.Info("Close import parts step 4");
                dialog.Close();
            };
        }

        public static void ProcessImportedPartsValidateParts(ImportPartCategoryRoot importPartCategoryRoot, ImportPartsSettings importPartsSettings)
        {
            try
            {
                importPartCategoryRoot.Transaction = DatabaseContext.ImportInstance.Database.BeginTransaction();

                CreateNewStorageLocations(importPartCategoryRoot);

                // convert to db part
                foreach (var importPartCategory in importPartCategoryRoot.ChildCategories)
                {
                    foreach (var imPart in importPartCategory.Parts)
                    {
                        imPart.ConvertToDbPart(importPartCategoryRoot);
                    }
                }

                // convert to form group
                foreach (var importPartCategory in importPartCategoryRoot.ChildCategories)
                {
                    foreach (var imPart in importPartCategory.Parts)
                    {
                        imPart.ConvertToFormGroup(importPartCategoryRoot);
                    }
                }

                var importForm = new PartImportValidatePartForm(importPartCategoryRoot);
                var dialog = DialogManager.Instance.ShowCustomDialog(
                        StringUtil.GetResourceText("TitleImportPart"),
                        null,
                        StringUtil.GetResourceText("DialogButtonCancel"),
                        StringUtil.GetResourceText("ButtonImport"),
                        importForm,
                        null,
                        1000);
                dialog.ButtonRightEvent += async (object o, EventArgs s) =>
                {
                    Log.Info("Import parts - Step 5");
                    // validate the form
                    var partFormGroupsWithErrors = importPartCategoryRoot.ValidateParts();
                    if (partFormGroupsWithErrors > 0)
                    {
                        DialogManager.Instance.ShowNotificationToastValError();
                        return;
                    }

                    try
                    {
                        dialog.Close();

                        var totalParts = 0;
                        foreach (var importPartCategory in importPartCategoryRoot.ChildCategories)
                        {
                            foreach (var imPart in importPartCategory.Parts)
                            {
                                totalParts++;

                                imPart.ConvertBackToDbPart();
                            }
                        }

                        await DialogManager.Instance.ShowProgressDialog(
                            StringUtil.GetResourceText("TitleImportPart"),
                            StringUtil.GetFormattedResourceText("MessageImportPartsWithCount", totalParts),
                            (progress) =>
                            {
                                var partsImported = 0;
                                foreach (var importPartCategory in importPartCategoryRoot.ChildCategories)
                                {
                                    foreach (var imPart in importPartCategory.Parts)
                                    {
                                        var savedAttachments = imPart.DbPart.Attachments;
                                        imPart.DbPart.Attachments = new List<PartAttachment>();

                                        Log.Info("Add part: " + imPart.DbPart.Name);
                                        DatabaseContext.ImportInstance.Parts.Add(imPart.DbPart);
                                        DatabaseContext.ImportInstance.SaveChanges();

                                        var subDirectory = AssetManager.GetPartAttachmentSubdir(imPart.DbPart);

                                        foreach (PartAttachment attachment in savedAttachments)
                                        {
                                            if (attachment.SourceFileName.StartsWithIgnoreCase("http"))
                                            {
                                                // handle attachments that are downloaded from the internet
                                                string targetFile = AssetManager.GetAttachmentFullPath(Model.Enums.AttachmentPlace.PartAttachment, subDirectory, attachment.FileName, createSubdir: true);
                                                if (DownloadUtil.DownloadFileAsync(DownloadUtil.DownloadMethod.WebClient, attachment.SourceFileName, targetFile).Result)
                                                {
                                                    // check if the target file is a PDF
                                                    if (FileUtil.IsFileExistWithType(targetFile, ".pdf"))
                                                    {
                                                        Log.Info("Add attachment from URL: " + attachment.SourceFileName);
                                                        imPart.DbPart.Attachments.Add(attachment);
                                                    }
                                                    else
                                                    {
                                                        // delete the downloaded file
                                                        Log.Info("Downloaded file is not a PDF: " + targetFile);
                                                        System.IO.File.Delete(targetFile);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Log.Info("Add attachment from file: " + attachment.SourceFileName);
                                                AssetManager.SaveNewAttachment(Model.Enums.AttachmentPlace.PartAttachment, subDirectory, attachment.FileName, attachment.SourceFileName);
                                                imPart.DbPart.Attachments.Add(attachment);
                                            }
                                        }

                                        DatabaseContext.ImportInstance.SaveChanges();

                                        partsImported++;

                                        progress.Report(100 * partsImported / totalParts);
                                    }
                                }
                            });
                        importPartCategoryRoot.Transaction.Commit();

                        PageUtil.ShowNotificationToastSuccess("StatusImportPartsDone");

                        importPartsSettings.PartsTabItem.ReloadCategoryTreeView();
                        importPartsSettings.PartsTabItem.ReloadPartGrid();
                    }
                    catch (Exception e)
                    {
                        PageUtil.ShowNotificationToastError(e, "StatusImportPartsFailed");
                        importPartCategoryRoot.Transaction?.Rollback();
                    }
                };
                dialog.ButtonLeftEvent += (object o, EventArgs s) =>
                {
                    Log.Info("Cancel import parts step 5");
                    importPartCategoryRoot.Transaction.Rollback();
                    dialog.Close();
                };
                dialog.ButtonCloseEvent += (object o, EventArgs s) =>
                {
                    Log.Info("Close import parts step 5");
                    importPartCategoryRoot.Transaction.Rollback();
                    dialog.Close();
                };
            }
            catch (Exception e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusImportPartsFailed");
                importPartCategoryRoot.Transaction?.Rollback();
            }
        }

        /// <summary>
        /// Create storage locations, that do not yet exist.
        /// </summary>
        private static void CreateNewStorageLocations(ImportPartCategoryRoot importPartCategoryRoot)
        {
            var rootLocation = DatabaseContext.ImportInstance.StorageLocations.Where(loc => loc.StorageLocationID == StorageLocation.ROOT_STORAGE_LOCATION_ID).FirstOrDefault();
            foreach (ImportPartStorageLocation importStorgeLocation in importPartCategoryRoot.ImportStorageLocations)
            {
                if (importStorgeLocation.CreateNew)
                {
                    string[] importLevels = StringUtil.SplitAndTrim(importStorgeLocation.Name, StorageLocation.STORAGE_LOCATION_COMBO_SEPARATOR);
                    var importLevelIdx = 0;
                    StorageLocation parentLocation = rootLocation;
                    foreach (string level in importLevels)
                    {
                        if ((importLevels.Length - 1) == importLevelIdx)
                        {
                            // this is the last level -> create storage location
                            var location = new StorageLocation()
                            {
                                ParentLocation = parentLocation,
                                Name = level,
                                Description = level,
                                IsGroup = false
                            };
                            DatabaseContext.ImportInstance.StorageLocations.Add(location);
                            DatabaseContext.ImportInstance.SaveChanges();
                            importStorgeLocation.StorageLocationID = location.StorageLocationID;
                        }
                        else
                        {
                            // this is not the last level -> need to create a location group
                            var childLocations = DatabaseContext.ImportInstance.StorageLocations
                                .Where(loc => (loc.ParentLocation != null) && (loc.ParentLocation.StorageLocationID == parentLocation.StorageLocationID))
                                .Include(loc => loc.ChildLocations).ToList();
                            StorageLocation location = childLocations?.FirstOrDefault(loc => loc.Name.Equals(level));
                            if (location is null)
                            {
                                location = new StorageLocation()
                                {
                                    ParentLocation = parentLocation,
                                    Name = level,
                                    Description = level,
                                    IsGroup = true
                                };
                                DatabaseContext.ImportInstance.StorageLocations.Add(location);
                                DatabaseContext.ImportInstance.SaveChanges();
                            }
                            else if (!location.IsGroup)
                            {
                                PageUtil.ShowNotificationToastError(null, "StatusImportCannotCreateStorageLocation", importStorgeLocation.Name, level);
                                importStorgeLocation.StorageLocationID = StorageLocation.DEFAULT_STORAGE_LOCATION_ID;
                                break;
                            }
                            parentLocation = location;
                        }

                        importLevelIdx++;
                    }
                }
            }
            importPartCategoryRoot.DbPartsStorageLocations = PageUtil.GetComboStorageLocations(DatabaseContext.ImportInstance);
        }
    }
}
