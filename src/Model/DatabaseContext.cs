using System;
using System.Configuration;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Reflection;
using log4net;
using MCore.Utils;
using Npgsql;

namespace MyParts.Model
{
    public class DatabaseContext : DbContext
    {
        public const string DB_NAME = "MyElecPartsDb";

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly Lazy<DatabaseContext> _lazyInstance = new Lazy<DatabaseContext>(
            () => Create()
        );

        private static readonly Lazy<DatabaseContext> _lazyImportInstance = new Lazy<DatabaseContext>(
            () => Create()
        );

        public static DatabaseContext Instance => _lazyInstance.Value;

        public static DatabaseContext ImportInstance => _lazyImportInstance.Value;

        public class DbConnectionInfoInternal
        {
            public string ConnectionString { get; set; }
            public string ProviderName { get; set; }
        }

        public static DbConnectionInfoInternal GetDbConnectionInfoInternal(bool logConnection)
        {
            string dbType      = ConfigUtil.GetStringConfigParameter("DatabaseType", "LocalDB");
            string providerKey = dbType;

            if (dbType == "None")
            {
                Log.Info("    DB type          : " + dbType);

                return new DbConnectionInfoInternal
                {
                    ConnectionString = "None",
                    ProviderName     = "None"
                };
            }

            var connInfo       = ConfigurationManager.ConnectionStrings[providerKey];
            var providerName   = connInfo.ProviderName;
            var connectionStr  = connInfo.ConnectionString;

            // Read the connection string and replace with values in AppSettings or Environment variables
            // "Data Source=%DatabaseHost%:%DatabasePort%; User ID=%DatabaseUser%;Password=%DatabasePass%"

            // Get parameter values for the connection string. First AppSettings then Environment variables
            string dbHost = ConfigUtil.GetStringConfigParameter("DatabaseHost", "");
            string dbPort = ConfigUtil.GetStringConfigParameter("DatabasePort", "");
            string dbUser = ConfigUtil.GetStringConfigParameter("DatabaseUser", "");
            string dbPass = ConfigUtil.GetStringConfigParameter("DatabasePass", "");

            // Replace the argument values in the connection string
            connectionStr  = connectionStr?.Replace("%DatabaseHost%", dbHost)
                                           .Replace("%DatabasePort%", dbPort)
                                           .Replace("%DatabaseUser%", dbUser);

            string maskedConnectionStr = connectionStr?.Replace("%DatabasePass%", "********");
            connectionStr = connectionStr?.Replace("%DatabasePass%", dbPass);

            if (logConnection)
            {
                Log.Info("    DB type          : " + dbType);
                Log.Info("    Connect string   : " + maskedConnectionStr);
            }

            return new DbConnectionInfoInternal
            {
                ConnectionString = connectionStr,
                ProviderName = providerName
            };
        }

        public static DbConnection GetConnection()
        {
            var connInfo = GetDbConnectionInfoInternal(false);

            DbConnection conn = null;
            switch (connInfo.ProviderName)
            {
                case "System.Data.SqlClient":
                    conn = new SqlConnection(connInfo.ConnectionString);
                    break;
                case "Npgsql":
                    conn = new NpgsqlConnection(connInfo.ConnectionString);
                    break;
                case "None":
                    // not needed
                    break;
                default:
                    Log.Error("GetConnection: invalid provider: " + connInfo.ProviderName);
                    break;
            }

            return conn;
        }

        public static void EnsureDatabaseCreated(DbConnectionInfoInternal connInfo)
        {
            switch (connInfo.ProviderName)
            {
                case "System.Data.SqlClient":
                    using (var conn = new SqlConnection(connInfo.ConnectionString.Replace(DB_NAME, "master")))
                    {
                        conn.Open();
                        var cmd       = new SqlCommand("SELECT 1 FROM sys.databases WHERE name = 'MyElecPartsDb'", conn);
                        var dbCreated = cmd.ExecuteScalar();
                        if (dbCreated == null)
                        {
                            Log.Info("MSSQL database not yet created: Create new MyElecPartsDb");
                            cmd = new SqlCommand("CREATE DATABASE [MyElecPartsDb];", conn);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            Log.Info("MSSQL database MyElecPartsDb exist.");
                        }
                    }
                    break;
                case "Npgsql":
                    using (var conn = new NpgsqlConnection(connInfo.ConnectionString.Replace(DB_NAME, "postgres")))
                    {
                        conn.Open();
                        var cmd       = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = 'MyElecPartsDb'", conn);
                        var dbCreated = cmd.ExecuteScalar();
                        if (dbCreated == null)
                        {
                            Log.Info("Postgres database not yet created: Create new MyElecPartsDb");
                            cmd = new NpgsqlCommand("CREATE DATABASE \"MyElecPartsDb\"; GRANT ALL PRIVILEGES ON DATABASE \"MyElecPartsDb\" TO postgres;", conn);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            Log.Info("Postgres database MyElecPartsDb exist.");
                        }
                    }
                    break;
                default:
                    Log.Warn("Provider " + connInfo.ProviderName + " not supported.");
                    break;
            }
        }

        private static DatabaseContext Create()
        {
            string dbType      = ConfigUtil.GetStringConfigParameter("DatabaseType", "LocalDB");
            if (dbType == "None")
            {
                return new DatabaseContext(true);
            }

            return new DatabaseContext();
        }

        public DatabaseContext() : base(GetConnection(), true)
        {
            Database.SetInitializer<DatabaseContext>(null);
        }

        public DatabaseContext(bool createNone) : base()
        {
            Database.SetInitializer<DatabaseContext>(null);
        } 

        public DbSet<PackageCategory>       PackageCategories        { get; set; }
        public DbSet<Package>               Packages                 { get; set; }
        public DbSet<Manufacturer>          Manufacturers            { get; set; }
        public DbSet<StorageLocation>       StorageLocations         { get; set; }
        public DbSet<PartCategory>          PartCategories           { get; set; }
        public DbSet<PartCategoryParameter> PartCategoryParameters   { get; set; }
        public DbSet<PartParameter>         PartParameters           { get; set; }
        public DbSet<PartAttachment>        PartAttachments          { get; set; }
        public DbSet<Part>                  Parts                    { get; set; }
        public DbSet<StatCounter>           StatCounters             { get; set; }
        public DbSet<Setting>               Settings                 { get; set; }

        public DbSet<Project>              Projects                 { get; set; }
        public DbSet<ProjectBomEntry>      ProjectBomEntries        { get; set; }
        public DbSet<ProjectAttachment>    ProjectAttachments       { get; set; }
        public DbSet<ProjectHistory>       ProjectHistories         { get; set; }
        
        
    }
}
