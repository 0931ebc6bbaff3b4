namespace MyParts.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.5.1")]
    public sealed class ProjectTables : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ProjectTables));
        
        string IMigrationMetadata.Id
        {
            get { return "202604141257508_ProjectTables"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.ProjectAttachments",
                c => new
                    {
                        ProjectAttachmentID = c.Int(nullable: false, identity: true),
                        ProjectID = c.Int(nullable: false),
                        Hash = c.String(nullable: false, maxLength: 50),
                        MimeType = c.Int(nullable: false),
                        FileName = c.String(nullable: false, maxLength: 250),
                    })
                .PrimaryKey(t => t.ProjectAttachmentID)
                .ForeignKey("dbo.Projects", t => t.ProjectID, cascadeDelete: true)
                .Index(t => t.ProjectID);
            
            CreateTable(
                "dbo.ProjectBomEntries",
                c => new
                    {
                        ProjectBomEntryID = c.Int(nullable: false, identity: true),
                        ProjectID = c.Int(nullable: false),
                        PartID = c.Int(nullable: false),
                        Qty = c.String(nullable: false, maxLength: 50),
                        ReferenceDesignator = c.String(nullable: false, maxLength: 250),
                        Notes = c.String(nullable: false, maxLength: 250),
                    })
                .PrimaryKey(t => t.ProjectBomEntryID)
                .ForeignKey("dbo.Projects", t => t.ProjectID, cascadeDelete: true)
                .Index(t => t.ProjectID);
            
            CreateTable(
                "dbo.ProjectHistories",
                c => new
                    {
                        ProjectHistoryID = c.Int(nullable: false, identity: true),
                        ProjectID = c.Int(nullable: false),
                        EntityID = c.Int(nullable: false),
                        EntityVersion = c.Long(nullable: false),
                        ChangeSet = c.String(nullable: false, maxLength: 1000),
                    })
                .PrimaryKey(t => t.ProjectHistoryID)
                .ForeignKey("dbo.Projects", t => t.ProjectID, cascadeDelete: true)
                .Index(t => t.ProjectID);
            
            CreateTable(
                "dbo.Projects",
                c => new
                    {
                        ProjectID = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 100),
                        Description = c.String(maxLength: 100),
                        Enabled = c.Boolean(nullable: false),
                        DocNumAutoIncrement = c.Boolean(nullable: false),
                        BoardOutlineFileName = c.String(maxLength: 250),
                        DocumentTemplate = c.String(),
                        ParentProject_ProjectID = c.Int(),
                    })
                .PrimaryKey(t => t.ProjectID)
                .ForeignKey("dbo.Projects", t => t.ParentProject_ProjectID)
                .Index(t => t.ParentProject_ProjectID);
            
            AddColumn("dbo.DbTexts", "Project_ProjectID", c => c.Int());
            AddColumn("dbo.Parts", "MinStockLevel", c => c.Int(nullable: false));
            CreateIndex("dbo.DbTexts", "Project_ProjectID");
            AddForeignKey("dbo.DbTexts", "Project_ProjectID", "dbo.Projects", "ProjectID");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ProjectHistories", "ProjectID", "dbo.Projects");
            DropForeignKey("dbo.DbTexts", "Project_ProjectID", "dbo.Projects");
            DropForeignKey("dbo.Projects", "ParentProject_ProjectID", "dbo.Projects");
            DropForeignKey("dbo.ProjectBomEntries", "ProjectID", "dbo.Projects");
            DropForeignKey("dbo.ProjectAttachments", "ProjectID", "dbo.Projects");
            DropIndex("dbo.Projects", new[] { "ParentProject_ProjectID" });
            DropIndex("dbo.ProjectHistories", new[] { "ProjectID" });
            DropIndex("dbo.ProjectBomEntries", new[] { "ProjectID" });
            DropIndex("dbo.ProjectAttachments", new[] { "ProjectID" });
            DropIndex("dbo.DbTexts", new[] { "Project_ProjectID" });
            DropColumn("dbo.Parts", "MinStockLevel");
            DropColumn("dbo.DbTexts", "Project_ProjectID");
            DropTable("dbo.Projects");
            DropTable("dbo.ProjectHistories");
            DropTable("dbo.ProjectBomEntries");
            DropTable("dbo.ProjectAttachments");
        }
    }
}
