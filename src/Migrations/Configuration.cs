/*
 * Configures Entity Framework migrations for DatabaseContext so that they run only when applied
 * explicitly.
 */
namespace MyParts.Migrations {
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using MyParts.Model;

    internal sealed class Configuration : DbMigrationsConfiguration<MyParts.Model.DatabaseContext> {
        public Configuration() {
            AutomaticMigrationsEnabled = false;
            // The key records which context owns rows in the migrations history table.
            ContextKey = "MyParts.Model.DatabaseContext";
            var c = DatabaseContext.GetDbConnectionInfoInternal(false);
            // The target database is built from the context's connection string and provider name.
            TargetDatabase = new System.Data.Entity.Infrastructure.DbConnectionInfo(c.ConnectionString, c.ProviderName);
        }

        protected override void Seed(MyParts.Model.DatabaseContext context) {
        }
    }
}
