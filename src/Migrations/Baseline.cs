namespace MyParts.Migrations {
	using System.CodeDom.Compiler;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	
	[GeneratedCode("EntityFramework.Migrations", "6.5.1")]
	public sealed class Baseline : DbMigration, IMigrationMetadata {
		string IMigrationMetadata.Id {
			get { return "202602081231339_Baseline"; }
		}
		
		string IMigrationMetadata.Source {
			get { return null; }
		}
		
		string IMigrationMetadata.Target {
			get { return Resources.GetString("Target"); }
		}
		
		private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Baseline));
		
		public override void Up() {
		}
		
		public override void Down() {
		}
	}
}
