namespace MyParts.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.5.1")]
    public sealed class InitialCreate : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(InitialCreate));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202602081221243_InitialCreate"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.Manufacturers",
                c => new
                    {
                        ManufacturerID = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 100),
                        IndustryCode = c.String(maxLength: 10),
                        Information = c.String(maxLength: 100),
                        Homepage = c.String(maxLength: 250),
                        ImageUrl = c.String(maxLength: 250),
                        CaptureImagePath = c.String(maxLength: 250),
                    })
                .PrimaryKey(t => t.ManufacturerID);
            
            CreateTable(
                "dbo.DbTexts",
                c => new
                    {
                        DbTextID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 10),
                        DisplayOrder = c.Int(nullable: false),
                        Value = c.String(nullable: false, maxLength: 250),
                        IsUserEditable = c.Boolean(nullable: false),
                        Manufacturer_ManufacturerID = c.Int(),
                        Package_PackageID = c.Int(),
                        PackageCategory_PackageCategoryID = c.Int(),
                        PartCategory_PartCategoryID = c.Int(),
                        PartCategoryParameter_PartCategoryParameterID = c.Int(),
                        StorageLocation_StorageLocationID = c.Int(),
                    })
                .PrimaryKey(t => t.DbTextID)
                .ForeignKey("dbo.Manufacturers", t => t.Manufacturer_ManufacturerID)
                .ForeignKey("dbo.Packages", t => t.Package_PackageID)
                .ForeignKey("dbo.PackageCategories", t => t.PackageCategory_PackageCategoryID)
                .ForeignKey("dbo.PartCategoryParameters", t => t.PartCategoryParameter_PartCategoryParameterID)
                .ForeignKey("dbo.PartCategories", t => t.PartCategory_PartCategoryID)
                .ForeignKey("dbo.StorageLocations", t => t.StorageLocation_StorageLocationID)
                .Index(t => t.Manufacturer_ManufacturerID)
                .Index(t => t.Package_PackageID)
                .Index(t => t.PackageCategory_PackageCategoryID)
                .Index(t => t.PartCategoryParameter_PartCategoryParameterID)
                .Index(t => t.PartCategory_PartCategoryID)
                .Index(t => t.StorageLocation_StorageLocationID);
            
            CreateTable(
                "dbo.Parts",
                c => new
                    {
                        PartID = c.Int(nullable: false, identity: true),
                        Value = c.String(nullable: false, maxLength: 50),
                        DigikeyCode = c.String(maxLength: 100),
                        MouserCode = c.String(maxLength: 100),
                        Information = c.String(maxLength: 250),
                        Stars = c.Int(nullable: false),
                        Stock = c.Int(nullable: false),
                        Devices = c.Int(nullable: false),
                        StorageLocationID = c.Int(nullable: false),
                        PartCategoryID = c.Int(nullable: false),
                        ManufacturerID = c.Int(nullable: false),
                        PackageID = c.Int(nullable: false),
                        Notes = c.String(),
                    })
                .PrimaryKey(t => t.PartID)
                .ForeignKey("dbo.Manufacturers", t => t.ManufacturerID, cascadeDelete: true)
                .ForeignKey("dbo.Packages", t => t.PackageID, cascadeDelete: true)
                .ForeignKey("dbo.PartCategories", t => t.PartCategoryID, cascadeDelete: true)
                .ForeignKey("dbo.StorageLocations", t => t.StorageLocationID, cascadeDelete: true)
                .Index(t => t.PartCategoryID)
                .Index(t => t.ManufacturerID)
                .Index(t => t.PackageID)
                .Index(t => t.StorageLocationID);
            
            CreateTable(
                "dbo.PartAttachments",
                c => new
                    {
                        PartAttachmentID = c.Int(nullable: false, identity: true),
                        PartID = c.Int(nullable: false),
                        Path = c.String(nullable: false, maxLength: 50),
                        DisplayOrder = c.Int(nullable: false),
                        Information = c.String(nullable: false, maxLength: 250),
                    })
                .PrimaryKey(t => t.PartAttachmentID)
                .ForeignKey("dbo.Parts", t => t.PartID, cascadeDelete: true)
                .Index(t => t.PartID);
            
            CreateTable(
                "dbo.Packages",
                c => new
                    {
                        PackageID = c.Int(nullable: false, identity: true),
                        Value = c.String(maxLength: 100),
                        DisplayName = c.String(),
                        Information = c.String(maxLength: 100),
                        CaseSizeMin = c.Int(nullable: false),
                        CaseSizeMax = c.Int(nullable: false),
                        CaptureWidth = c.Double(),
                        CaptureInformation = c.String(),
                        CapturePartCategoryName = c.String(maxLength: 250),
                        CapturePackageCategoryName = c.String(maxLength: 250),
                        PackageCategoryID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PackageID)
                .ForeignKey("dbo.PackageCategories", t => t.PackageCategoryID, cascadeDelete: true)
                .Index(t => t.PackageCategoryID);
            
            CreateTable(
                "dbo.PackageCategories",
                c => new
                    {
                        PackageCategoryID = c.Int(nullable: false, identity: true),
                        Value = c.String(maxLength: 100),
                        DisplayName = c.String(maxLength: 100),
                    })
                .PrimaryKey(t => t.PackageCategoryID);
            
            CreateTable(
                "dbo.PartParameters",
                c => new
                    {
                        PartParameterID = c.Int(nullable: false, identity: true),
                        Value = c.String(maxLength: 250),
                        PartCategoryParameterID = c.Int(nullable: false),
                        Part_PartID = c.Int(),
                    })
                .PrimaryKey(t => t.PartParameterID)
                .ForeignKey("dbo.PartCategoryParameters", t => t.PartCategoryParameterID, cascadeDelete: true)
                .ForeignKey("dbo.Parts", t => t.Part_PartID)
                .Index(t => t.PartCategoryParameterID)
                .Index(t => t.Part_PartID);
            
            CreateTable(
                "dbo.PartCategoryParameters",
                c => new
                    {
                        PartCategoryParameterID = c.Int(nullable: false, identity: true),
                        Key = c.String(maxLength: 100),
                        DisplayName = c.String(maxLength: 100),
                        PrefixNumeric = c.Int(nullable: false),
                        DisplayOrder = c.Int(nullable: false),
                        Information = c.String(),
                        Unit = c.String(maxLength: 100),
                        NumericType = c.Int(nullable: false),
                        PartCategoryID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PartCategoryParameterID)
                .ForeignKey("dbo.PartCategories", t => t.PartCategoryID, cascadeDelete: true)
                .Index(t => t.PartCategoryID);
            
            CreateTable(
                "dbo.PartCategories",
                c => new
                    {
                        PartCategoryID = c.Int(nullable: false, identity: true),
                        Value = c.String(maxLength: 100),
                        DisplayName = c.String(maxLength: 100),
                        Explanation = c.Boolean(nullable: false),
                        DisplayOrder = c.Int(nullable: false),
                        ParentCategory_PartCategoryID = c.Int(),
                    })
                .PrimaryKey(t => t.PartCategoryID)
                .ForeignKey("dbo.PartCategories", t => t.ParentCategory_PartCategoryID)
                .Index(t => t.ParentCategory_PartCategoryID);
            
            CreateTable(
                "dbo.StorageLocations",
                c => new
                    {
                        StorageLocationID = c.Int(nullable: false, identity: true),
                        Value = c.String(maxLength: 100),
                        DisplayName = c.String(maxLength: 100),
                        Explanation = c.Boolean(nullable: false),
                        ParentLocation_StorageLocationID = c.Int(),
                    })
                .PrimaryKey(t => t.StorageLocationID)
                .ForeignKey("dbo.StorageLocations", t => t.ParentLocation_StorageLocationID)
                .Index(t => t.ParentLocation_StorageLocationID);
            
            CreateTable(
                "dbo.Settings",
                c => new
                    {
                        SettingID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        Value = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.SettingID)
                .Index(t => t.Name, unique: true);
            
            CreateTable(
                "dbo.StatCounters",
                c => new
                    {
                        StatCounterID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        Counter = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.StatCounterID)
                .Index(t => t.Name, unique: true);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Parts", "StorageLocationID", "dbo.StorageLocations");
            DropForeignKey("dbo.DbTexts", "StorageLocation_StorageLocationID", "dbo.StorageLocations");
            DropForeignKey("dbo.StorageLocations", "ParentLocation_StorageLocationID", "dbo.StorageLocations");
            DropForeignKey("dbo.PartParameters", "Part_PartID", "dbo.Parts");
            DropForeignKey("dbo.PartParameters", "PartCategoryParameterID", "dbo.PartCategoryParameters");
            DropForeignKey("dbo.Parts", "PartCategoryID", "dbo.PartCategories");
            DropForeignKey("dbo.PartCategoryParameters", "PartCategoryID", "dbo.PartCategories");
            DropForeignKey("dbo.DbTexts", "PartCategory_PartCategoryID", "dbo.PartCategories");
            DropForeignKey("dbo.PartCategories", "ParentCategory_PartCategoryID", "dbo.PartCategories");
            DropForeignKey("dbo.DbTexts", "PartCategoryParameter_PartCategoryParameterID", "dbo.PartCategoryParameters");
            DropForeignKey("dbo.Parts", "PackageID", "dbo.Packages");
            DropForeignKey("dbo.Packages", "PackageCategoryID", "dbo.PackageCategories");
            DropForeignKey("dbo.DbTexts", "PackageCategory_PackageCategoryID", "dbo.PackageCategories");
            DropForeignKey("dbo.DbTexts", "Package_PackageID", "dbo.Packages");
            DropForeignKey("dbo.Parts", "ManufacturerID", "dbo.Manufacturers");
            DropForeignKey("dbo.PartAttachments", "PartID", "dbo.Parts");
            DropForeignKey("dbo.DbTexts", "Manufacturer_ManufacturerID", "dbo.Manufacturers");
            DropIndex("dbo.StatCounters", new[] { "Name" });
            DropIndex("dbo.Settings", new[] { "Name" });
            DropIndex("dbo.StorageLocations", new[] { "ParentLocation_StorageLocationID" });
            DropIndex("dbo.PartCategories", new[] { "ParentCategory_PartCategoryID" });
            DropIndex("dbo.PartCategoryParameters", new[] { "PartCategoryID" });
            DropIndex("dbo.PartParameters", new[] { "Part_PartID" });
            DropIndex("dbo.PartParameters", new[] { "PartCategoryParameterID" });
            DropIndex("dbo.Packages", new[] { "PackageCategoryID" });
            DropIndex("dbo.PartAttachments", new[] { "PartID" });
            DropIndex("dbo.Parts", new[] { "StorageLocationID" });
            DropIndex("dbo.Parts", new[] { "PackageID" });
            DropIndex("dbo.Parts", new[] { "ManufacturerID" });
            DropIndex("dbo.Parts", new[] { "PartCategoryID" });
            DropIndex("dbo.DbTexts", new[] { "StorageLocation_StorageLocationID" });
            DropIndex("dbo.DbTexts", new[] { "PartCategory_PartCategoryID" });
            DropIndex("dbo.DbTexts", new[] { "PartCategoryParameter_PartCategoryParameterID" });
            DropIndex("dbo.DbTexts", new[] { "PackageCategory_PackageCategoryID" });
            DropIndex("dbo.DbTexts", new[] { "Package_PackageID" });
            DropIndex("dbo.DbTexts", new[] { "Manufacturer_ManufacturerID" });
            DropTable("dbo.StatCounters");
            DropTable("dbo.Settings");
            DropTable("dbo.StorageLocations");
            DropTable("dbo.PartCategories");
            DropTable("dbo.PartCategoryParameters");
            DropTable("dbo.PartParameters");
            DropTable("dbo.PackageCategories");
            DropTable("dbo.Packages");
            DropTable("dbo.PartAttachments");
            DropTable("dbo.Parts");
            DropTable("dbo.DbTexts");
            DropTable("dbo.Manufacturers");
        }
    }
}
