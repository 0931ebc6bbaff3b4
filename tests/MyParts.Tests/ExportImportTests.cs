/*
 * Runs part export and import against the shared test database, calling the same managers the
 * Parts tab's buttons do. AddParts seeds extra parts once, and the round-trip test exports every
 * part, then imports the file again and compares the result with the database. Import repeats the
 * dialog's steps in order: it reads the file, links each category and part back to its parent,
 * sets the chosen category, and then calls the manager's private preparation steps through Step.
 * The other tests check new storage locations under commit and rollback, the reporting of unknown
 * names, and a file whose content does not match its format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MCore.Model.Transform;
using MyParts.ExportImport;
using MyParts.Model;
using MyParts.Pages;
using Xunit;

namespace MyParts.Tests
{
    /// <summary>
    /// Export and import of parts below their dialogs, as the Parts tab's buttons run them.
    /// </summary>
    [Collection("Database")]
    public class ExportImportTests
    {
        /// <summary>
        /// This is static and lazy so the parts are added only once per run, even though xUnit
        /// makes a new instance for each test case.
        /// </summary>
        private static readonly Lazy<int> AddedPartId = new Lazy<int>(AddParts);

        public ExportImportTests(DatabaseFixture fixture)
        {
            // Fails early if the fixture could not start the database.
            Assert.True(fixture.Started);
        }

        /// <summary>
        /// Beside the seeded BC182: BC547 and a resistor in HB01 → Drawer 3 → Box 7, BC547 with a
        /// datasheet file on disk.
        /// </summary>
        private static int AddParts()
        {
            using (var db = new DatabaseContext())
            {
                Part bc182 = db.Parts.Single(p => p.Name == "BC182");
                // The drawer is a group under BC182's parent location, which gives the combo name
                // HB01 → Drawer 3 → Box 7 that the round-trip test looks for.
                var drawer = new StorageLocation { ParentLocation = bc182.StorageLocation.ParentLocation, IsGroup = true, Name = "Drawer 3" };
                var box = new StorageLocation { ParentLocation = drawer, Name = "Box 7" };
                PartCategory resistors = db.PartCategories.Single(c => c.NameKey == "@DbPartCategoryNameFixResistor");
                var bc547 = new Part
                {
                    Name = "BC547", Marking = "C547", PartCategoryID = bc182.PartCategoryID, ManufacturerID = bc182.ManufacturerID, PackageID = bc182.PackageID,
                    StorageLocation = box, StockLevel = 25, MinStockLevel = 5,
                    Parameters = bc182.Parameters.Take(3).Select(p => new PartParameter { PartCategoryParameterID = p.PartCategoryParameterID, Value = p.Value }).ToList(),
                    Attachments = new List<PartAttachment> { new PartAttachment { Name = "Datasheet", FileName = "BC547.pdf" } },
                };
                db.Parts.Add(bc547);
                db.Parts.Add(new Part
                {
                    Name = "R4k7", PartCategory = resistors, ManufacturerID = Manufacturer.DEFAULT_MANUFACTURER_ID, PackageID = Package.DEFAULT_PACKAGE_ID,
                    StorageLocation = box, StockLevel = 100,
                    Parameters = resistors.Parameters.Where(p => p.ParamType == ParamTypes.NUMBER).Select(p => new PartParameter { PartCategoryParameter = p, Value = "200" }).ToList(),
                });
                db.SaveChanges();
                // This runs after SaveChanges, when bc547 already has its generated PartID.
                File.WriteAllText(AssetManager.GetAttachmentFullPath(Model.Enums.AttachmentPlace.PartAttachment, AssetManager.GetPartAttachmentSubdir(bc547), "BC547.pdf", true), "%PDF-1.4");
                return bc547.PartID;
            }
        }

        /// <summary>The import's steps up to the database step, with the category the user picks in step 1.</summary>
        private static async Task<ImportPartCategoryRoot> Import(string dir, string fileName, ExportFormats format, int partCategoryId)
        {
            ImportPartCategoryRoot root = await ImportPartsManager.ImportPartsFromFile(new ImportPartsSettings { ImportFormat = format, SourceDirectory = dir, SourceFileName = fileName });
            // These back links and the category id are what the import dialog's step 1 would set.
            foreach (ImportPartCategory category in root.ChildCategories)
            {
                category.RootCategory = root;
                category.Parts.ForEach(p => p.ParentCategory = category);
                category.PartCategoryID = partCategoryId;
            }
            // The preparation steps run in the dialog's order, each reading the root built so far.
            root.ImportManufacturers = Step<List<ImportPartManufacturer>>("PrepareManufacturerItemSource", root);
            root.ImportPackages = Step<List<ImportPartPackage>>("PreparePackageItemSource", root);
            root.ImportStorageLocations = Step<List<ImportPartStorageLocation>>("PrepareStorageLocationItemSource", root);
            return root;
        }

        private static T Step<T>(string method, ImportPartCategoryRoot root)
        {
            // If the method is missing, GetMethod returns null and Invoke fails; an exception
            // thrown by the step arrives wrapped in a TargetInvocationException.
            return (T)typeof(ImportPartsManager).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { root });
        }

        private static string WriteFile(string fileName, string text)
        {
            // Each call gets a new temporary directory, so the tests never read each other's
            // files.
            string dir = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(dir, fileName), text);
            return dir;
        }

        [Theory]
        [InlineData(ExportFormats.XLSX)]
        [InlineData(ExportFormats.JSON)]
        public async Task ExportedPartsAreReadBackByTheImport(ExportFormats format)
        {
            int bc547Id = AddedPartId.Value;
            string dir = Directory.CreateTempSubdirectory().FullName;
            var settings = new ExportPartsSettings { ExportFormat = format, TargetDirectory = dir, TargetFileName = "parts." + format, CopyAttachments = true };
            // Without the marking column the import reads null markings, which the assertion on
            // p.Marking checks.
            settings.ExportColumns.Remove(ExportPartsSettings.COL_MARKING);

            Assert.True(await ExportPartsManager.ExportPartsIntoFile(settings, PageUtil.ReloadCategoryTreeView(DatabaseContext.Instance)));
            // The copied name is the part id padded to five digits, an underscore and the file
            // name. For example, id 42 gives 00042_BC547.pdf.
            string copied = bc547Id.ToString("D5") + "_BC547.pdf";
            Assert.True(File.Exists(Path.Combine(dir, copied)));
            // Category 0 leaves each imported category as it was read from the file.
            ImportPartCategoryRoot root = await Import(dir, settings.TargetFileName, format, 0);
            List<ImportPart> imported = root.ChildCategories.SelectMany(c => c.Parts).ToList();
            using (var db = new DatabaseContext())
            {
                // Every part in the database comes back, including the seeded ones and parts added
                // by other tests.
                Assert.Equal(db.Parts.Select(p => p.Name).OrderBy(n => n), imported.Select(p => p.PartNumber).OrderBy(n => n));
                foreach (ImportPart p in imported)
                {
                    Part part = db.Parts.Single(x => x.Name == p.PartNumber);
                    Assert.Equal(part.PartCategory.NameInvariant, p.ParentCategory.Name);
                    Assert.Equal(part.StockLevel, p.StockLevel);
                    Assert.Equal(part.StorageLocation.ComboName, p.StorageLocation);
                    // Empty values are dropped on both sides, and the rest are compared as sorted
                    // name=value strings.
                    Assert.Equal(part.Parameters.Where(x => !string.IsNullOrEmpty(x.Value)).Select(x => x.PartCategoryParameter.NameInvariant + "=" + x.Value).OrderBy(s => s),
                        p.Parameters.Where(x => x.Value != "").Select(x => x.Name + "=" + x.Value).OrderBy(s => s));
                    Assert.Null(p.Marking);
                }
                // The location already exists, so the import does not plan to create it.
                Assert.Contains(root.ImportStorageLocations, l => l.Name == "HB01 → Drawer 3 → Box 7" && !l.CreateNew);
                Assert.Contains(imported.Single(p => p.PartNumber == "BC547").Attachments, a => a.FileName == copied);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task ImportStoresPartsInNewLocationsOrRollsBackOnCancel(bool cancel)
        {
            // The value of cancel goes into both the location and the part number, so the two
            // cases do not collide in the shared database. The file uses -> as the separator,
            // while stored names use →.
            string location = "HB01 -> Drawer " + cancel + " -> Box 1";
            // The parameter name and value are given in lower case and the attachment path has a
            // folder; the assertions expect Polarity, NPN and the bare file name.
            string dir = WriteFile("parts.json", "{\"Parts\":[{\"PartCategoryName\":\"Bipolar transistors\",\"PartNumber\":\"2N3904-" + cancel + "\",\"Package\":\"TO-92\",\"StockLevel\":3,"
                + "\"StorageLocation\":\"" + location + "\",\"Parameters\":[{\"Name\":\"polarity\",\"Value\":\"npn\"},{\"Name\":\"Vceo\",\"Value\":\"40\"}],"
                + "\"Attachments\":[{\"Name\":\"Datasheet\",\"Type\":\"PDF\",\"FileName\":\"old/2N3904.pdf\"}]}]}");
            File.WriteAllText(Path.Combine(dir, "2N3904.pdf"), "%PDF-1.4");
            int bjtId;
            using (var db = new DatabaseContext())
            {
                bjtId = db.PartCategories.Single(c => c.NameKey == "@DbPartCategoryNameBJT").PartCategoryID;
            }
            ImportPartCategoryRoot root = await Import(dir, "parts.json", ExportFormats.JSON, bjtId);
            // Neither the drawer nor the box exists yet, so the one location is marked for
            // creation.
            Assert.True(root.ImportStorageLocations.Single().CreateNew);

            // Everything from here on, including the new locations, belongs to this transaction,
            // so a rollback removes them together with the part.
            root.Transaction = DatabaseContext.ImportInstance.Database.BeginTransaction();
            Step<object>("CreateNewStorageLocations", root);
            ImportPart imPart = root.ChildCategories.Single().Parts.Single();
            imPart.ConvertToDbPart(root);
            // The form groups of ConvertToFormGroup but its package filter view (WPF), then the Import button.
            imPart.PartFormGroup = Dto2Model.CreateFormGroup(imPart.DbPart);
            imPart.PartParametersFormGroup = PageUtil.CreatePartParametersFormGroup(DatabaseContext.ImportInstance, imPart.DbPart);
            // Zero means no validation errors, which is required before the Import button would go
            // on.
            Assert.Equal(0, root.ValidateParts());
            // Copies the form values back into DbPart before it is saved.
            imPart.ConvertBackToDbPart();
            DatabaseContext.ImportInstance.Parts.Add(imPart.DbPart);
            DatabaseContext.ImportInstance.SaveChanges();
            if (cancel)
            {
                root.Transaction.Rollback();
            }
            else
            {
                root.Transaction.Commit();
            }

            // A new context sees only what was committed.
            using (var db = new DatabaseContext())
            {
                Part part = db.Parts.SingleOrDefault(p => p.Name == imPart.PartNumber);
                Assert.Equal(cancel, part == null);
                // Two locations are expected: the drawer group and the box. ToList loads the rows
                // first, so ComboName is read in memory.
                Assert.Equal(cancel ? 0 : 2, db.StorageLocations.ToList().Count(l => l.ComboName.StartsWith("HB01 → Drawer " + cancel)));
                if (!cancel)
                {
                    Assert.Equal("HB01 → Drawer False → Box 1", part.StorageLocation.ComboName);
                    Assert.True(part.StorageLocation.ParentLocation.IsGroup);
                    Assert.Equal("TO-92", part.Package.Name);
                    Assert.Equal(3, part.StockLevel);
                    Assert.Contains(part.Parameters, p => p.PartCategoryParameter.NameInvariant == "Polarity" && p.Value == "NPN");
                    Assert.Contains(part.Parameters, p => p.PartCategoryParameter.NameInvariant == "Vceo" && p.Value == "40");
                    // The folder part of old/2N3904.pdf is dropped.
                    Assert.Equal("2N3904.pdf", part.Attachments.Single().FileName);
                }
            }
        }

        [Fact]
        public async Task ImportReportsCategoryAndManufacturerTheDatabaseLacks()
        {
            // Both parts name a category the database lacks; one manufacturer is unknown and the
            // other is a known one written in lower case.
            string dir = WriteFile("parts.json", "{\"Parts\":[{\"PartCategoryName\":\"Valves\",\"PartNumber\":\"ECC83\",\"Manufacturer\":\"Acme Tubes\"},"
                + "{\"PartCategoryName\":\"Valves\",\"PartNumber\":\"EL84\",\"Manufacturer\":\"fairchild\"}]}");

            ImportPartCategoryRoot root = await ImportPartsManager.ImportPartsFromFile(new ImportPartsSettings { ImportFormat = ExportFormats.JSON, SourceDirectory = dir, SourceFileName = "parts.json" });
            root.Validate();
            List<ImportPartManufacturer> manufacturers = Step<List<ImportPartManufacturer>>("PrepareManufacturerItemSource", root);

            Assert.DoesNotContain("Valves", PageUtil.GetComboPartCategories(DatabaseContext.Instance).Select(c => c.NameInvariant));
            Assert.True(root.HasErrors);
            Assert.Equal(new[] { "Acme Tubes", "fairchild" }, manufacturers.Select(m => m.Name));
            // The unknown manufacturer cannot be mapped and falls back to the default id, while
            // the lower-case name maps to an existing manufacturer.
            Assert.False(manufacturers[0].PartManufacturerIdMappable);
            Assert.Equal(Manufacturer.DEFAULT_MANUFACTURER_ID, manufacturers[0].ManufacturerID);
            Assert.True(manufacturers[1].PartManufacturerIdMappable);
            Assert.NotEqual(Manufacturer.DEFAULT_MANUFACTURER_ID, manufacturers[1].ManufacturerID);
        }

        [Fact]
        public async Task FileOfAnotherFormatIsRefused()
        {
            // The file has the .xlsx extension but contains JSON, so the XLSX import must throw
            // FileFormatException.
            string dir = WriteFile("parts.xlsx", "{\"Parts\":[]}");

            await Assert.ThrowsAsync<FileFormatException>(() => ImportPartsManager.ImportPartsFromFile(new ImportPartsSettings { ImportFormat = ExportFormats.XLSX, SourceDirectory = dir, SourceFileName = "parts.xlsx" }));
        }
    }
}
