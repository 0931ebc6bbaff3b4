/*
 * Runs the start-up's database steps against the database that the shared fixture dropped and
 * rebuilt once, then checks what those steps left behind. Every test here uses the one fixture
 * instance through the "Database" collection, and xUnit runs the tests of a collection one after
 * another, so all of them see the same rows. For that reason each test writes only under its own
 * names, such as "Test." settings or "TestCounter". The last test changes a process environment
 * variable and a singleton flag, and restores both in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Resources;
using MCore.Startup;
using MyParts.Model;
using MyParts.Pages;
using Xunit;

namespace MyParts.Tests
{
    /// <summary>
    /// The start-up's database steps as App runs them: create, migrate, seed, settings and texts.
    /// </summary>
    [Collection("Database")]
    public class DatabaseStartupTests
    {
        /// <summary>
        /// Fixture shared by the collection; its Started flag holds the result of the single
        /// start-up run on the fresh database.
        /// </summary>
        private readonly DatabaseFixture _fixture;

        /// <summary>
        /// xUnit passes in the same fixture instance for every test of the collection.
        /// </summary>
        public DatabaseStartupTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void FreshDatabaseIsMigratedAndSeeded()
        {
            // Checked first, so a failed start-up shows up as its own failure rather than as a
            // null reference from Find below.
            Assert.True(_fixture.Started);
            using (var db = new DatabaseContext())
            {
                // Seeded rows store a resource key with a leading @ instead of display text, and
                // they sit at the fixed ids the model declares for the root and default rows. Find
                // returns null when a seed row is missing.
                Assert.Equal("@DbPartCategoryNameRoot", db.PartCategories.Find(PartCategory.ROOT_PART_CATEGORY_ID).NameKey);
                Assert.Equal("@DbStorageLocationNameRoot", db.StorageLocations.Find(StorageLocation.ROOT_STORAGE_LOCATION_ID).NameKey);
                Assert.Equal("@DbStorageLocationNameUnknown", db.StorageLocations.Find(StorageLocation.DEFAULT_STORAGE_LOCATION_ID).NameKey);
                Assert.Equal("@DbManufacturerNameUnknown", db.Manufacturers.Find(Manufacturer.DEFAULT_MANUFACTURER_ID).NameKey);
                Assert.Equal("@DbPackageNameUnknown", db.Packages.Find(Package.DEFAULT_PACKAGE_ID).NameKey);

                // Only direct children of the root count, because the filter goes through the
                // parent navigation.
                Assert.True(db.PartCategories.Count(c => c.ParentCategory.PartCategoryID == PartCategory.ROOT_PART_CATEGORY_ID) > 5);
                Assert.True(db.PartCategoryParameters.Count() > 100);
                Assert.Equal(new[] { "@DbPartCategoryNameLED" }, db.PartCategoryParameters.Where(p => p.NameKey == "@DbPartCategoryParamNameLEDShape" && p.EnumValues.Contains("3.5 mm")).Select(p => p.PartCategory.NameKey).ToArray());
                Assert.True(db.Packages.Count() > 100);
                Assert.True(db.Manufacturers.Count() > 100);

                // Include loads the package and its text list together with the part. Single also
                // requires that the demo part name occurs exactly once.
                Part demo = db.Parts.Include(p => p.Package.DbTextList).Single(p => p.Name == "BC182");
                Assert.Equal("TO-92", demo.Package.Name);

                // Start-up also creates the counters and default settings. Settings are stored as
                // text, so the licence flag is compared with the string "False".
                Assert.Contains(StatCounterManager.COUNTER_PART_META_SEARCH_COUNT, db.StatCounters.Select(c => c.Name).ToList());
                Assert.Equal(App.TAB_ID_DASHBOARD, db.Settings.Single(s => s.Name == SettingsManager.SETTING_GENERAL_STARTUP_PAGE).Value);
                Assert.Equal("False", db.Settings.Single(s => s.Name == SettingsManager.SETTING_INTERNAL_INITIAL_LICENSE_ACCEPTED).Value);
            }
        }

        [Fact]
        public void SecondStartChangesNothing()
        {
            // Counts are taken after the fixture's first start. A second start must then add
            // nothing: no migration history row, seed row, setting or text.
            Dictionary<string, int> before = CountRows();

            Assert.True(AppStartup.InitializeDatabase());

            // xUnit compares dictionaries by keys and values, so a failure names the table label
            // whose count moved.
            Assert.Equal(before, CountRows());
        }

        /// <summary>
        /// Row count per table, keyed by a short label. Two tables are counted with raw SQL on
        /// quoted, case-sensitive names in the dbo schema. COUNT(*) is cast to int because
        /// PostgreSQL returns bigint, which would not map to SqlQuery&lt;int&gt;.
        /// </summary>
        private static Dictionary<string, int> CountRows()
        {
            using (var db = new DatabaseContext())
            {
                return new Dictionary<string, int>
                {
                    ["history"] = db.Database.SqlQuery<int>("SELECT CAST(COUNT(*) AS int) FROM dbo.\"__MigrationHistory\"").Single(),
                    ["categories"] = db.PartCategories.Count(),
                    ["parameters"] = db.PartCategoryParameters.Count(),
                    ["packages"] = db.Packages.Count(),
                    ["manufacturers"] = db.Manufacturers.Count(),
                    ["locations"] = db.StorageLocations.Count(),
                    ["parts"] = db.Parts.Count(),
                    ["settings"] = db.Settings.Count(),
                    ["texts"] = db.Database.SqlQuery<int>("SELECT CAST(COUNT(*) AS int) FROM dbo.\"DbTexts\"").Single(),
                };
            }
        }

        [Fact]
        public void SettingsOfEachTypeAreSavedAndReadBack()
        {
            // The program's singleton, so these test settings land in the shared database.
            var settings = SettingsManager.Instance;
            // UTC kind, so the stored text carries a Z suffix and parses back to the same instant.
            var when = new DateTime(2025, 3, 4, 5, 6, 7, DateTimeKind.Utc);
            settings.SetStringValue("Test.String", "abc");
            settings.SetBoolValue("Test.Bool", true);
            settings.SetLongValue("Test.Long", 1234567890123L);
            settings.SetDateTimeValue("Test.Date", when);
            settings.SetEnumValue("Test.Enum", TabStripLocation.Left);
            // A typed setting is set through the holder rather than by name; SaveSettings writes
            // it out along with the named values above.
            settings.SettingsHolder.GeneralAttachmentsInitialFit = AttachmentsFitMode.FitWidth;
            settings.SaveSettings();

            using (var db = new DatabaseContext())
            {
                // Only the rows this test wrote. ToDictionary would throw if a name were stored
                // twice.
                var stored = db.Settings.Where(s => s.Name.StartsWith("Test.") || s.Name == SettingsManager.SETTING_GENERAL_ATTACHMENT_INITIAL_FIT)
                    .ToDictionary(s => s.Name, s => s.Value);
                Assert.Equal("abc", stored["Test.String"]);
                Assert.Equal("True", stored["Test.Bool"]);
                Assert.Equal("1234567890123", stored["Test.Long"]);
                // Stored as ISO text with seven fraction digits and the Z suffix for UTC.
                Assert.Equal("2025-03-04T05:06:07.0000000Z", stored["Test.Date"]);
                Assert.Equal("Left", stored["Test.Enum"]);
                Assert.Equal("FitWidth", stored[SettingsManager.SETTING_GENERAL_ATTACHMENT_INITIAL_FIT]);
            }

            // Changed in memory only. Reading back FitWidth then proves that LoadSettings refills
            // the holder from the database.
            settings.SettingsHolder.GeneralAttachmentsInitialFit = AttachmentsFitMode.FitHeight;
            Assert.True(settings.LoadSettings());
            Assert.Equal(AttachmentsFitMode.FitWidth, settings.SettingsHolder.GeneralAttachmentsInitialFit);
            Assert.Equal("abc", settings.GetStringValue("Test.String"));
            Assert.True(settings.GetBoolValue("Test.Bool"));
            Assert.Equal(1234567890123L, settings.GetLongValue("Test.Long"));
            // The second arguments are defaults for a missing value; they must not be returned
            // here.
            Assert.Equal(when, settings.GetDateTimeValue("Test.Date", DateTime.MinValue));
            Assert.Equal(TabStripLocation.Left, settings.GetEnumValue("Test.Enum", TabStripLocation.Top));
        }

        [Fact]
        public void StatCountersCountUp()
        {
            // Creating the counter again afterwards must neither reset nor duplicate it, so the
            // total is 2 + 1 = 3.
            StatCounterManager.CreateStatCounterIfNotExist("TestCounter");
            StatCounterManager.IncreaseStatCounter("TestCounter", 2);
            StatCounterManager.IncreaseStatCounter("TestCounter");
            StatCounterManager.CreateStatCounterIfNotExist("TestCounter");

            Assert.Equal(3, StatCounterManager.GetStatCounters()["TestCounter"]);
        }

        [Fact]
        public void CategoryAndParameterNamesComeFromTheDatabaseTexts()
        {
            // Resource set that database texts are looked up in; its keys are the NameKey without
            // the leading @.
            var texts = new ResourceManager("MyParts.DbTexts", typeof(AppStartup).Assembly);
            using (var db = new DatabaseContext())
            {
                PartCategory category = db.PartCategories.Include(c => c.DbTextList).Single(c => c.NameKey == "@DbPartCategoryName7400");
                // Takes any seeded parameter that has a key. Which one comes first depends on
                // query order, but the check below holds for each of them.
                PartCategoryParameter parameter = db.PartCategoryParameters.Include(p => p.DbTextList).First(p => p.NameKey != null && p.NameKey.StartsWith("@Db"));

                Assert.Equal(texts.GetString("DbPartCategoryName7400"), category.Name);
                Assert.False(string.IsNullOrEmpty(parameter.Name));
                // Substring(1) drops the @: "@DbPartCategoryName7400" becomes
                // "DbPartCategoryName7400".
                Assert.Equal(texts.GetString(parameter.NameKey.Substring(1)), parameter.Name);
            }
        }

        [Fact]
        public void DatabaseTypeNoneStartsWithoutDatabase()
        {
            // The previous value may be null; setting null back removes the variable again.
            string databaseType = Environment.GetEnvironmentVariable("DatabaseType");
            Environment.SetEnvironmentVariable("DatabaseType", "None");
            try
            {
                // With type None the start-up reports false and records that there is no database
                // access, so loading settings also fails.
                Assert.False(AppStartup.InitializeDatabase());
                Assert.False(StartupManager.Instance.HasDatabaseAccess);
                Assert.False(SettingsManager.Instance.LoadSettings());
            }
            finally
            {
                // Restored even when an assert fails, because later tests share the process
                // environment and the StartupManager singleton.
                Environment.SetEnvironmentVariable("DatabaseType", databaseType);
                StartupManager.Instance.HasDatabaseAccess = true;
            }
        }
    }
}
