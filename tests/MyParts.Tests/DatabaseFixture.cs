using MyParts.Model;
using Npgsql;
using Xunit;

namespace MyParts.Tests
{
    /// <summary>
    /// Starts the program's non-UI start-up once on a fresh PostgreSQL database (the settings
    /// ConfigUtil reads choose it), for every test of the "Database" collection.
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            var connInfo = DatabaseContext.GetDbConnectionInfoInternal(false);
            using (var conn = new NpgsqlConnection(connInfo.ConnectionString.Replace(DatabaseContext.DB_NAME, "postgres")))
            {
                conn.Open();
                new NpgsqlCommand("DROP DATABASE IF EXISTS \"" + DatabaseContext.DB_NAME + "\" WITH (FORCE)", conn).ExecuteNonQuery();
            }
            AppStartup.InitializeTexts();
            Started = AppStartup.InitializeDatabase();
        }

        public bool Started { get; }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
