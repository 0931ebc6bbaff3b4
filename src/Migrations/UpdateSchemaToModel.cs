namespace MyParts.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    /// <summary>
    /// The migrations before this one build an older schema than the entity classes describe. This
    /// one brings every table's columns to the current model: columns that only changed their name
    /// are renamed (their data stays), the others are dropped or added; new NOT NULL columns start
    /// with their type's default value.
    /// </summary>
    public sealed class UpdateSchemaToModel : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// This reads the "Target" string from the resource file named after this class. It holds
        /// the model snapshot that EF compares with the current entity classes.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(UpdateSchemaToModel));

        /// <summary>
        /// EF records this id in the migrations history table and orders migrations by it, so it
        /// must sort after every earlier migration id. Changing it after it has been applied makes
        /// EF treat the migration as not yet applied.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202612140000000_UpdateSchemaToModel"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // If the entity classes change without a newer migration, EF detects the difference
            // against this snapshot and reports pending model changes.
            get { return Resources.GetString("Target"); }
        }

        /// <summary>
        /// Within each table, renames run before drops and adds, and RenameColumn keeps the data.
        /// Dropped columns lose their values for good; Down recreates them empty or with defaults.
        /// </summary>
        public override void Up()
        {
            // Homepage is renamed so existing links survive, while Name is dropped and NameKey
            // starts as NULL in every row.
            RenameColumn("dbo.Manufacturers", "Homepage", "URL");
            DropColumn("dbo.Manufacturers", "Name");
            DropColumn("dbo.Manufacturers", "IndustryCode");
            DropColumn("dbo.Manufacturers", "Information");
            DropColumn("dbo.Manufacturers", "ImageUrl");
            DropColumn("dbo.Manufacturers", "CaptureImagePath");
            AddColumn("dbo.Manufacturers", "NameKey", c => c.String(maxLength: 100));
            AddColumn("dbo.Manufacturers", "ShortName", c => c.String(maxLength: 10));
            AddColumn("dbo.Manufacturers", "DescriptionKey", c => c.String(maxLength: 100));
            AddColumn("dbo.Manufacturers", "LogoPath", c => c.String(maxLength: 250));
            AddColumn("dbo.Manufacturers", "ICLogoPath", c => c.String(maxLength: 250));
            RenameColumn("dbo.DbTexts", "Name", "LangCode");
            RenameColumn("dbo.DbTexts", "Value", "Text");
            DropColumn("dbo.DbTexts", "DisplayOrder");
            DropColumn("dbo.DbTexts", "IsUserEditable");
            // NOT NULL columns need a default so existing rows can be filled; every existing row
            // gets ColumnId 0 and Edited false.
            AddColumn("dbo.DbTexts", "ColumnId", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.DbTexts", "Edited", c => c.Boolean(nullable: false, defaultValue: false));
            RenameColumn("dbo.Parts", "Value", "Name");
            RenameColumn("dbo.Parts", "Stock", "StockLevel");
            // This rename must stay before the AlterColumn on "Note" below, which addresses the
            // column by its new name.
            RenameColumn("dbo.Parts", "Notes", "Note");
            RenameColumn("dbo.Parts", "Information", "Description");
            DropColumn("dbo.Parts", "DigikeyCode");
            DropColumn("dbo.Parts", "MouserCode");
            DropColumn("dbo.Parts", "Stars");
            DropColumn("dbo.Parts", "Devices");
            AddColumn("dbo.Parts", "ManufacturerPartName", c => c.String(maxLength: 100));
            AddColumn("dbo.Parts", "Marking", c => c.String(maxLength: 100));
            AddColumn("dbo.Parts", "Mounting", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Parts", "Condition", c => c.Int(nullable: false, defaultValue: 0));
            AlterColumn("dbo.Parts", "Note", c => c.String(maxLength: 5000));
            DropColumn("dbo.PartAttachments", "Path");
            DropColumn("dbo.PartAttachments", "DisplayOrder");
            DropColumn("dbo.PartAttachments", "Information");
            // Path is dropped above, so existing attachments keep no file reference. Name and
            // FileName start as empty strings to satisfy NOT NULL.
            AddColumn("dbo.PartAttachments", "Name", c => c.String(nullable: false, maxLength: 50, defaultValue: ""));
            AddColumn("dbo.PartAttachments", "FileName", c => c.String(nullable: false, maxLength: 250, defaultValue: ""));
            AddColumn("dbo.PartAttachments", "Type", c => c.Int(nullable: false, defaultValue: 0));
            DropColumn("dbo.Packages", "Value");
            DropColumn("dbo.Packages", "DisplayName");
            DropColumn("dbo.Packages", "Information");
            DropColumn("dbo.Packages", "CaseSizeMin");
            DropColumn("dbo.Packages", "CaseSizeMax");
            DropColumn("dbo.Packages", "CaptureWidth");
            DropColumn("dbo.Packages", "CaptureInformation");
            DropColumn("dbo.Packages", "CapturePartCategoryName");
            DropColumn("dbo.Packages", "CapturePackageCategoryName");
            AddColumn("dbo.Packages", "NameKey", c => c.String(maxLength: 100));
            AddColumn("dbo.Packages", "Alias", c => c.String());
            AddColumn("dbo.Packages", "DescriptionKey", c => c.String(maxLength: 100));
            AddColumn("dbo.Packages", "Mounting", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Packages", "PinCount", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Packages", "PinPitch", c => c.Double());
            AddColumn("dbo.Packages", "BodySize", c => c.String());
            AddColumn("dbo.Packages", "ImagePath", c => c.String(maxLength: 250));
            AddColumn("dbo.Packages", "DimensionPath", c => c.String(maxLength: 250));
            DropColumn("dbo.PackageCategories", "Value");
            DropColumn("dbo.PackageCategories", "DisplayName");
            AddColumn("dbo.PackageCategories", "NameKey", c => c.String(maxLength: 100));
            AddColumn("dbo.PackageCategories", "DescriptionKey", c => c.String(maxLength: 100));
            DropColumn("dbo.PartCategoryParameters", "Key");
            DropColumn("dbo.PartCategoryParameters", "DisplayName");
            DropColumn("dbo.PartCategoryParameters", "PrefixNumeric");
            DropColumn("dbo.PartCategoryParameters", "DisplayOrder");
            DropColumn("dbo.PartCategoryParameters", "Information");
            DropColumn("dbo.PartCategoryParameters", "NumericType");
            AddColumn("dbo.PartCategoryParameters", "NameKey", c => c.String(maxLength: 100));
            AddColumn("dbo.PartCategoryParameters", "DescriptionKey", c => c.String(maxLength: 100));
            AddColumn("dbo.PartCategoryParameters", "EnumValues", c => c.String());
            AddColumn("dbo.PartCategoryParameters", "DefaultValue", c => c.String(maxLength: 100));
            AddColumn("dbo.PartCategoryParameters", "MetaSearchParamID", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.PartCategoryParameters", "ParamType", c => c.Int(nullable: false, defaultValue: 0));
            // Unit changes type from string to int by a drop and add rather than AlterColumn, so
            // old unit values are discarded and every row gets 0. The drop must come first because
            // the name is reused.
            DropColumn("dbo.PartCategoryParameters", "Unit");
            AddColumn("dbo.PartCategoryParameters", "Unit", c => c.Int(nullable: false, defaultValue: 0));
            DropColumn("dbo.PartCategories", "Value");
            DropColumn("dbo.PartCategories", "DisplayName");
            DropColumn("dbo.PartCategories", "Explanation");
            DropColumn("dbo.PartCategories", "DisplayOrder");
            AddColumn("dbo.PartCategories", "NameKey", c => c.String(maxLength: 100));
            AddColumn("dbo.PartCategories", "DescriptionKey", c => c.String(maxLength: 100));
            AddColumn("dbo.PartCategories", "MetaSearchCategoryID", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.PartCategories", "IsGroup", c => c.Boolean(nullable: false, defaultValue: false));
            DropColumn("dbo.StorageLocations", "Value");
            DropColumn("dbo.StorageLocations", "DisplayName");
            DropColumn("dbo.StorageLocations", "Explanation");
            AddColumn("dbo.StorageLocations", "NameKey", c => c.String(maxLength: 100));
            AddColumn("dbo.StorageLocations", "DescriptionKey", c => c.String(maxLength: 100));
            AddColumn("dbo.StorageLocations", "IsGroup", c => c.Boolean(nullable: false, defaultValue: false));
            DropColumn("dbo.ProjectAttachments", "Hash");
            DropColumn("dbo.ProjectAttachments", "MimeType");
            AddColumn("dbo.ProjectAttachments", "Name", c => c.String(nullable: false, maxLength: 50, defaultValue: ""));
            AddColumn("dbo.ProjectAttachments", "Type", c => c.Int(nullable: false, defaultValue: 0));
            RenameColumn("dbo.ProjectBomEntries", "ReferenceDesignator", "Designators");
            RenameColumn("dbo.ProjectBomEntries", "Notes", "Description");
            // PartID and Qty are dropped rather than converted, so existing BOM rows keep their
            // designators and description but get Quantity 0 and an empty Component.
            DropColumn("dbo.ProjectBomEntries", "PartID");
            DropColumn("dbo.ProjectBomEntries", "Qty");
            AddColumn("dbo.ProjectBomEntries", "Quantity", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.ProjectBomEntries", "Component", c => c.String(nullable: false, maxLength: 50, defaultValue: ""));
            RenameColumn("dbo.ProjectHistories", "ChangeSet", "Description");
            DropColumn("dbo.ProjectHistories", "EntityID");
            DropColumn("dbo.ProjectHistories", "EntityVersion");
            // Existing history rows keep their text under Description but get EventType 0 and
            // EventDateUtc 0.
            AddColumn("dbo.ProjectHistories", "EventType", c => c.Int(nullable: false, defaultValue: 0));
            // The default is written as 0L so its type matches the long column.
            AddColumn("dbo.ProjectHistories", "EventDateUtc", c => c.Long(nullable: false, defaultValue: 0L));
            DropColumn("dbo.Projects", "Name");
            DropColumn("dbo.Projects", "Description");
            DropColumn("dbo.Projects", "Enabled");
            DropColumn("dbo.Projects", "DocNumAutoIncrement");
            DropColumn("dbo.Projects", "BoardOutlineFileName");
            DropColumn("dbo.Projects", "DocumentTemplate");
            AddColumn("dbo.Projects", "NameKey", c => c.String(maxLength: 100));
            AddColumn("dbo.Projects", "DescriptionKey", c => c.String(maxLength: 100));
            AddColumn("dbo.Projects", "IsGroup", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Projects", "IsArchived", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Projects", "ProjectImageFileName", c => c.String(maxLength: 250));
            AddColumn("dbo.Projects", "Note", c => c.String());
            RenameColumn("dbo.StatCounters", "Counter", "Value");
        }

        /// <summary>
        /// This reverses Up step by step in the opposite order. Renamed columns get their data
        /// back; columns dropped in Up come back empty or with defaults, not with their former
        /// values.
        /// </summary>
        public override void Down()
        {
            RenameColumn("dbo.StatCounters", "Value", "Counter");
            DropColumn("dbo.Projects", "Note");
            DropColumn("dbo.Projects", "ProjectImageFileName");
            DropColumn("dbo.Projects", "IsArchived");
            DropColumn("dbo.Projects", "IsGroup");
            DropColumn("dbo.Projects", "DescriptionKey");
            DropColumn("dbo.Projects", "NameKey");
            AddColumn("dbo.Projects", "DocumentTemplate", c => c.String());
            AddColumn("dbo.Projects", "BoardOutlineFileName", c => c.String(maxLength: 250));
            AddColumn("dbo.Projects", "DocNumAutoIncrement", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Projects", "Enabled", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Projects", "Description", c => c.String(maxLength: 100));
            AddColumn("dbo.Projects", "Name", c => c.String(maxLength: 100));
            DropColumn("dbo.ProjectHistories", "EventDateUtc");
            DropColumn("dbo.ProjectHistories", "EventType");
            AddColumn("dbo.ProjectHistories", "EntityVersion", c => c.Long(nullable: false, defaultValue: 0L));
            AddColumn("dbo.ProjectHistories", "EntityID", c => c.Int(nullable: false, defaultValue: 0));
            RenameColumn("dbo.ProjectHistories", "Description", "ChangeSet");
            DropColumn("dbo.ProjectBomEntries", "Component");
            DropColumn("dbo.ProjectBomEntries", "Quantity");
            AddColumn("dbo.ProjectBomEntries", "Qty", c => c.String(nullable: false, maxLength: 50, defaultValue: ""));
            AddColumn("dbo.ProjectBomEntries", "PartID", c => c.Int(nullable: false, defaultValue: 0));
            RenameColumn("dbo.ProjectBomEntries", "Description", "Notes");
            RenameColumn("dbo.ProjectBomEntries", "Designators", "ReferenceDesignator");
            DropColumn("dbo.ProjectAttachments", "Type");
            DropColumn("dbo.ProjectAttachments", "Name");
            AddColumn("dbo.ProjectAttachments", "MimeType", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.ProjectAttachments", "Hash", c => c.String(nullable: false, maxLength: 50, defaultValue: ""));
            DropColumn("dbo.StorageLocations", "IsGroup");
            DropColumn("dbo.StorageLocations", "DescriptionKey");
            DropColumn("dbo.StorageLocations", "NameKey");
            AddColumn("dbo.StorageLocations", "Explanation", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.StorageLocations", "DisplayName", c => c.String(maxLength: 100));
            AddColumn("dbo.StorageLocations", "Value", c => c.String(maxLength: 100));
            DropColumn("dbo.PartCategories", "IsGroup");
            DropColumn("dbo.PartCategories", "MetaSearchCategoryID");
            DropColumn("dbo.PartCategories", "DescriptionKey");
            DropColumn("dbo.PartCategories", "NameKey");
            AddColumn("dbo.PartCategories", "DisplayOrder", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.PartCategories", "Explanation", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.PartCategories", "DisplayName", c => c.String(maxLength: 100));
            AddColumn("dbo.PartCategories", "Value", c => c.String(maxLength: 100));
            // This is the same drop-then-add swap as in Up, so the integer unit values are lost.
            DropColumn("dbo.PartCategoryParameters", "Unit");
            AddColumn("dbo.PartCategoryParameters", "Unit", c => c.String(maxLength: 100));
            DropColumn("dbo.PartCategoryParameters", "ParamType");
            DropColumn("dbo.PartCategoryParameters", "MetaSearchParamID");
            DropColumn("dbo.PartCategoryParameters", "DefaultValue");
            DropColumn("dbo.PartCategoryParameters", "EnumValues");
            DropColumn("dbo.PartCategoryParameters", "DescriptionKey");
            DropColumn("dbo.PartCategoryParameters", "NameKey");
            AddColumn("dbo.PartCategoryParameters", "NumericType", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.PartCategoryParameters", "Information", c => c.String());
            AddColumn("dbo.PartCategoryParameters", "DisplayOrder", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.PartCategoryParameters", "PrefixNumeric", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.PartCategoryParameters", "DisplayName", c => c.String(maxLength: 100));
            AddColumn("dbo.PartCategoryParameters", "Key", c => c.String(maxLength: 100));
            DropColumn("dbo.PackageCategories", "DescriptionKey");
            DropColumn("dbo.PackageCategories", "NameKey");
            AddColumn("dbo.PackageCategories", "DisplayName", c => c.String(maxLength: 100));
            AddColumn("dbo.PackageCategories", "Value", c => c.String(maxLength: 100));
            DropColumn("dbo.Packages", "DimensionPath");
            DropColumn("dbo.Packages", "ImagePath");
            DropColumn("dbo.Packages", "BodySize");
            DropColumn("dbo.Packages", "PinPitch");
            DropColumn("dbo.Packages", "PinCount");
            DropColumn("dbo.Packages", "Mounting");
            DropColumn("dbo.Packages", "DescriptionKey");
            DropColumn("dbo.Packages", "Alias");
            DropColumn("dbo.Packages", "NameKey");
            AddColumn("dbo.Packages", "CapturePackageCategoryName", c => c.String(maxLength: 250));
            AddColumn("dbo.Packages", "CapturePartCategoryName", c => c.String(maxLength: 250));
            AddColumn("dbo.Packages", "CaptureInformation", c => c.String());
            AddColumn("dbo.Packages", "CaptureWidth", c => c.Double());
            AddColumn("dbo.Packages", "CaseSizeMax", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Packages", "CaseSizeMin", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Packages", "Information", c => c.String(maxLength: 100));
            AddColumn("dbo.Packages", "DisplayName", c => c.String());
            AddColumn("dbo.Packages", "Value", c => c.String(maxLength: 100));
            DropColumn("dbo.PartAttachments", "Type");
            DropColumn("dbo.PartAttachments", "FileName");
            DropColumn("dbo.PartAttachments", "Name");
            AddColumn("dbo.PartAttachments", "Information", c => c.String(nullable: false, maxLength: 250, defaultValue: ""));
            AddColumn("dbo.PartAttachments", "DisplayOrder", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.PartAttachments", "Path", c => c.String(nullable: false, maxLength: 50, defaultValue: ""));
            // The length is reset while the column is still called "Note", before the rename back
            // to "Notes" below.
            AlterColumn("dbo.Parts", "Note", c => c.String());
            DropColumn("dbo.Parts", "Condition");
            DropColumn("dbo.Parts", "Mounting");
            DropColumn("dbo.Parts", "Marking");
            DropColumn("dbo.Parts", "ManufacturerPartName");
            AddColumn("dbo.Parts", "Devices", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Parts", "Stars", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.Parts", "MouserCode", c => c.String(maxLength: 100));
            AddColumn("dbo.Parts", "DigikeyCode", c => c.String(maxLength: 100));
            // Renames run last for this table, mirroring Up, where they ran first.
            RenameColumn("dbo.Parts", "Description", "Information");
            RenameColumn("dbo.Parts", "Note", "Notes");
            RenameColumn("dbo.Parts", "StockLevel", "Stock");
            RenameColumn("dbo.Parts", "Name", "Value");
            DropColumn("dbo.DbTexts", "Edited");
            DropColumn("dbo.DbTexts", "ColumnId");
            AddColumn("dbo.DbTexts", "IsUserEditable", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.DbTexts", "DisplayOrder", c => c.Int(nullable: false, defaultValue: 0));
            // These are renamed back in the reverse order of Up: "Text" first, then "LangCode".
            RenameColumn("dbo.DbTexts", "Text", "Value");
            RenameColumn("dbo.DbTexts", "LangCode", "Name");
            DropColumn("dbo.Manufacturers", "ICLogoPath");
            DropColumn("dbo.Manufacturers", "LogoPath");
            DropColumn("dbo.Manufacturers", "DescriptionKey");
            DropColumn("dbo.Manufacturers", "ShortName");
            DropColumn("dbo.Manufacturers", "NameKey");
            AddColumn("dbo.Manufacturers", "CaptureImagePath", c => c.String(maxLength: 250));
            AddColumn("dbo.Manufacturers", "ImageUrl", c => c.String(maxLength: 250));
            AddColumn("dbo.Manufacturers", "Information", c => c.String(maxLength: 100));
            AddColumn("dbo.Manufacturers", "IndustryCode", c => c.String(maxLength: 10));
            AddColumn("dbo.Manufacturers", "Name", c => c.String(maxLength: 100));
            // The first step of Up is undone last.
            RenameColumn("dbo.Manufacturers", "URL", "Homepage");
        }
    }
}
