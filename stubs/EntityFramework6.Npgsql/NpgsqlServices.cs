// Stand-in EF6 provider for PostgreSQL, written for MyParts on top of Npgsql.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.Migrations.Sql;
using System.Linq;
using System.Text;
using NpgsqlTypes;

namespace Npgsql
{
    /// <summary>
    /// EF6 provider services for PostgreSQL (invariant name "Npgsql"). Also resolves
    /// <see cref="NpgsqlMigrationSqlGenerator"/> as the migration SQL generator for "Npgsql".
    /// </summary>
    public sealed class NpgsqlServices : DbProviderServices
    {
        /// <summary>The ADO.NET invariant name the provider is registered under.</summary>
        public const string ProviderInvariantName = "Npgsql";

        /// <summary>The one provider manifest token this provider hands out.</summary>
        public const string ManifestToken = "PostgreSQL";

        private static readonly NpgsqlServices instance = new NpgsqlServices();

        /// <summary>The singleton EF6 looks up by reflection.</summary>
        public static NpgsqlServices Instance => instance;

        private NpgsqlServices()
        {
            AddDependencyResolver(new SingletonDependencyResolver<Func<MigrationSqlGenerator>>(
                () => new NpgsqlMigrationSqlGenerator(), ProviderInvariantName));
        }

        /// <inheritdoc />
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The token is fixed and the connection is never opened or read in this stub.
            // EntityFramework6.Npgsql opens the connection and returns the server's version string
            // as the token.
            return ManifestToken;
        }

        /// <inheritdoc />
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            // The token is ignored, and every call gets the one shared manifest in this stub.
            // EntityFramework6.Npgsql builds a new manifest from the token, so its type mapping
            // can follow the server version.
            return NpgsqlProviderManifest.Instance;
        }

        /// <inheritdoc />
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var gen = new SqlGenerator(false);
            var cmd = new NpgsqlCommand(gen.Generate(commandTree));
            foreach (KeyValuePair<string, TypeUsage> p in commandTree.Parameters)
            {
                cmd.Parameters.Add(new NpgsqlParameter(p.Key, DbTypeOf(p.Value)));
            }
            cmd.Parameters.AddRange(gen.Parameters.ToArray());
            return CreateCommandDefinition(cmd);
        }

        /// <inheritdoc />
        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            parameter.Value = Normalize(value) ?? DBNull.Value;
        }

        /// <inheritdoc />
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            // An open connection counts as proof that the database exists in this stub. For a
            // closed one, existence is judged by whether a clone can open: SQLSTATE 3D000 (no such
            // database) gives false, and any other failure propagates. EntityFramework6.Npgsql
            // instead counts matching rows in pg_catalog.pg_database.
            if (connection.State == ConnectionState.Open)
            {
                return true;
            }
            using (var probe = (NpgsqlConnection)((ICloneable)connection).Clone())
            {
                try
                {
                    probe.Open();
                    return true;
                }
                catch (PostgresException e) when (e.SqlState == "3D000")
                {
                    return false;
                }
            }
        }

        /// <inheritdoc />
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            string name = new NpgsqlConnectionStringBuilder(connection.ConnectionString).Database;
            Admin(connection, commandTimeout, "CREATE DATABASE " + SqlGenerator.Q(name));
            string script = DbCreateDatabaseScript(ManifestToken, storeItemCollection);
            if (script.Length > 0)
            {
                using (var conn = (NpgsqlConnection)((ICloneable)connection).Clone())
                {
                    conn.Open();
                    using (var cmd = new NpgsqlCommand(script, conn) { CommandTimeout = commandTimeout ?? 30 })
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            string name = new NpgsqlConnectionStringBuilder(connection.ConnectionString).Database;
            NpgsqlConnection.ClearPool((NpgsqlConnection)connection);
            Admin(connection, commandTimeout, "DROP DATABASE IF EXISTS " + SqlGenerator.Q(name) + " WITH (FORCE)");
        }

        /// <summary>Tables and foreign keys of a store model (no CREATE DATABASE).</summary>
        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            var sb = new StringBuilder();
            if (storeItemCollection == null)
            {
                return "";
            }
            var sets = storeItemCollection.GetItems<EntityContainer>().SelectMany(c => c.BaseEntitySets).ToList();
            foreach (EntitySet es in sets.OfType<EntitySet>())
            {
                string schema = es.Schema ?? "dbo";
                sb.Append("CREATE SCHEMA IF NOT EXISTS ").Append(SqlGenerator.Q(schema)).Append(";\n");
                var cols = es.ElementType.Properties.Select(p => SqlGenerator.Q(p.Name) + " " + NpgsqlProviderManifest.SqlType(p.TypeUsage)
                    + (p.StoreGeneratedPattern == StoreGeneratedPattern.Identity ? " GENERATED BY DEFAULT AS IDENTITY" : "")
                    + (p.Nullable ? "" : " NOT NULL"));
                sb.Append("CREATE TABLE ").Append(TableName(es)).Append(" (").Append(string.Join(", ", cols))
                    .Append(", PRIMARY KEY (").Append(Columns(es.ElementType.KeyProperties)).Append("));\n");
            }
            foreach (AssociationSet a in sets.OfType<AssociationSet>())
            {
                ReferentialConstraint rc = a.ElementType.ReferentialConstraints.FirstOrDefault();
                if (rc == null)
                {
                    continue;
                }
                EntitySet principal = a.AssociationSetEnds[rc.FromRole.Name].EntitySet, dependent = a.AssociationSetEnds[rc.ToRole.Name].EntitySet;
                sb.Append("ALTER TABLE ").Append(TableName(dependent)).Append(" ADD CONSTRAINT ")
                    .Append(SqlGenerator.Q(NpgsqlMigrationSqlGenerator.Shorten("FK_" + a.Name))).Append(" FOREIGN KEY (")
                    .Append(Columns(rc.ToProperties)).Append(") REFERENCES ").Append(TableName(principal))
                    .Append(" (").Append(Columns(rc.FromProperties)).Append(')')
                    .Append(((AssociationEndMember)rc.FromRole).DeleteBehavior == OperationAction.Cascade ? " ON DELETE CASCADE" : "")
                    .Append(";\n");
            }
            return sb.ToString();
        }

        private static string TableName(EntitySet es)
        {
            return SqlGenerator.Q(es.Schema ?? "dbo") + "." + SqlGenerator.Q(es.Table ?? es.Name);
        }

        private static string Columns(IEnumerable<EdmProperty> props)
        {
            return string.Join(", ", props.Select(p => SqlGenerator.Q(p.Name)));
        }

        /// <summary>Runs a statement on the "postgres" maintenance database of the same server.</summary>
        private static void Admin(DbConnection connection, int? commandTimeout, string sql)
        {
            var csb = new NpgsqlConnectionStringBuilder(connection.ConnectionString) { Database = "postgres", Pooling = false };
            using (var conn = ((NpgsqlConnection)connection).CloneWith(csb.ConnectionString))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn) { CommandTimeout = commandTimeout ?? 30 })
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The Npgsql parameter type for an EDM or store primitive type.</summary>
        internal static NpgsqlDbType DbTypeOf(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return NpgsqlDbType.Boolean;
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return NpgsqlDbType.Smallint;
                case PrimitiveTypeKind.Int32: return NpgsqlDbType.Integer;
                case PrimitiveTypeKind.Int64: return NpgsqlDbType.Bigint;
                case PrimitiveTypeKind.Single: return NpgsqlDbType.Real;
                case PrimitiveTypeKind.Double: return NpgsqlDbType.Double;
                case PrimitiveTypeKind.Decimal: return NpgsqlDbType.Numeric;
                case PrimitiveTypeKind.DateTime: return NpgsqlDbType.Timestamp;
                case PrimitiveTypeKind.Guid: return NpgsqlDbType.Uuid;
                case PrimitiveTypeKind.Binary: return NpgsqlDbType.Bytea;
                default: return NpgsqlDbType.Text;
            }
        }

        /// <summary>
        /// Adapts values for Npgsql: bytes become shorts, and DateTime kinds are dropped because
        /// timestamp (without time zone) stores the wall-clock value, as SQL Server does.
        /// </summary>
        internal static object Normalize(object value)
        {
            switch (value)
            {
                case byte b: return (short)b;
                case sbyte sb: return (short)sb;
                case DateTime dt: return DateTime.SpecifyKind(dt, DateTimeKind.Unspecified);
                default: return value;
            }
        }
    }
}
