namespace MyParts.Migrations {
	using System;
	using System.CodeDom.Compiler;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	
	[GeneratedCode("EntityFramework.Migrations", "6.5.1")]
	public sealed class MakeSettingsValueNotNull : DbMigration, IMigrationMetadata {
		string IMigrationMetadata.Id {
			get { return "202602081615096_MakeSettingsValueNotNull"; }
		}
		
		string IMigrationMetadata.Source {
			get { return null; }
		}
		
		string IMigrationMetadata.Target {
			get { return Resources.GetString("Target"); }
		}
		
		private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(MakeSettingsValueNotNull));
		
		public override void Up() {
			AlterColumn("dbo.Settings", "Value", c => c.String());
		}
		
		public override void Down() {
			AlterColumn("dbo.Settings", "Value", c => c.String(nullable: false));
		}
	}
}
