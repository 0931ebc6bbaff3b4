// Stand-in EF6 provider for PostgreSQL, written for MyParts on top of Npgsql.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Npgsql
{
    /// <summary>Writes PostgreSQL DDL for EF6 migration operations.</summary>
    public class NpgsqlMigrationSqlGenerator : MigrationSqlGenerator
    {
        private List<MigrationStatement> statements;
        private HashSet<string> schemas;

        /// <inheritdoc />
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            // The provider manifest token is ignored in this stub; the real generator reads a
            // PostgreSQL server version from it and chooses DDL by that version.
            statements = new List<MigrationStatement>();
            schemas = new HashSet<string>();
            foreach (MigrationOperation op in migrationOperations)
            {
                Generate(op);
            }
            return statements;
        }

        /// <summary>Adds the statements of one operation.</summary>
        protected virtual void Generate(MigrationOperation op)
        {
            switch (op)
            {
                case CreateTableOperation ct:
                {
                    EnsureSchema(ct.Name);
                    var parts = ct.Columns.Select(c => Column(c, false)).ToList();
                    if (ct.PrimaryKey != null)
                    {
                        parts.Add("CONSTRAINT " + Q(Shorten(ct.PrimaryKey.Name)) + " PRIMARY KEY (" + Columns(ct.PrimaryKey.Columns) + ")");
                    }
                    Add("CREATE TABLE " + Name(ct.Name) + " (" + string.Join(", ", parts) + ")");
                    break;
                }
                case DropTableOperation dt:
                    Add("DROP TABLE " + Name(dt.Name));
                    break;
                case RenameTableOperation rt:
                    Add("ALTER TABLE " + Name(rt.Name) + " RENAME TO " + Q(Split(rt.NewName).Value));
                    break;
                case MoveTableOperation mt:
                    EnsureSchema(mt.NewSchema + ".x");
                    Add("ALTER TABLE " + Name(mt.Name) + " SET SCHEMA " + Q(mt.NewSchema));
                    break;
                case AddColumnOperation ac:
                    Add("ALTER TABLE " + Name(ac.Table) + " ADD COLUMN " + Column(ac.Column, true));
                    break;
                case DropColumnOperation dc:
                    Add("ALTER TABLE " + Name(dc.Table) + " DROP COLUMN " + Q(dc.Name));
                    break;
                case AlterColumnOperation alt:
                {
                    ColumnModel c = alt.Column;
                    string col = "ALTER COLUMN " + Q(c.Name), type = Type(c);
                    var actions = new List<string>
                    {
                        col + " TYPE " + type + " USING " + Q(c.Name) + "::" + type,
                        col + (Default(c) is string d ? " SET DEFAULT " + d : " DROP DEFAULT"),
                        col + (c.IsNullable == false ? " SET NOT NULL" : " DROP NOT NULL")
                    };
                    Add("ALTER TABLE " + Name(alt.Table) + " " + string.Join(", ", actions));
                    break;
                }
                case RenameColumnOperation rc:
                    Add("ALTER TABLE " + Name(rc.Table) + " RENAME COLUMN " + Q(rc.Name) + " TO " + Q(rc.NewName));
                    break;
                case AddForeignKeyOperation fk:
                    Add("ALTER TABLE " + Name(fk.DependentTable) + " ADD CONSTRAINT " + Q(Shorten(fk.Name))
                        + " FOREIGN KEY (" + Columns(fk.DependentColumns) + ") REFERENCES " + Name(fk.PrincipalTable)
                        + (fk.PrincipalColumns.Count > 0 ? " (" + Columns(fk.PrincipalColumns) + ")" : "")
                        + (fk.CascadeDelete ? " ON DELETE CASCADE" : ""));
                    break;
                case DropForeignKeyOperation dfk:
                    Add("ALTER TABLE " + Name(dfk.DependentTable) + " DROP CONSTRAINT " + Q(Shorten(dfk.Name)));
                    break;
                case CreateIndexOperation ci:
                    Add("CREATE " + (ci.IsUnique ? "UNIQUE " : "") + "INDEX " + Q(IndexName(ci.Table, ci.Name))
                        + " ON " + Name(ci.Table) + " (" + Columns(ci.Columns) + ")");
                    break;
                case DropIndexOperation di:
                    Add("DROP INDEX " + Q(Split(di.Table).Key) + "." + Q(IndexName(di.Table, di.Name)));
                    break;
                case RenameIndexOperation ri:
                    Add("ALTER INDEX " + Q(Split(ri.Table).Key) + "." + Q(IndexName(ri.Table, ri.Name))
                        + " RENAME TO " + Q(IndexName(ri.Table, ri.NewName)));
                    break;
                case AddPrimaryKeyOperation pk:
                    Add("ALTER TABLE " + Name(pk.Table) + " ADD CONSTRAINT " + Q(Shorten(pk.Name)) + " PRIMARY KEY (" + Columns(pk.Columns) + ")");
                    break;
                case DropPrimaryKeyOperation dpk:
                    Add("ALTER TABLE " + Name(dpk.Table) + " DROP CONSTRAINT " + Q(Shorten(dpk.Name)));
                    break;
                case SqlOperation sql:
                    Add(sql.Sql, sql.SuppressTransaction);
                    break;
                case HistoryOperation h:
                    foreach (var tree in h.CommandTrees)
                    {
                        Add(new SqlGenerator(true).Generate(tree));
                    }
                    break;
                case UpdateDatabaseOperation ud:
                    // Scripts: every migration's statements in order, not guarded (not idempotent).
                    foreach (var m in ud.Migrations)
                    {
                        foreach (MigrationOperation inner in m.Operations)
                        {
                            Generate(inner);
                        }
                    }
                    break;
                case AlterTableOperation _:
                case NotSupportedOperation _:
                    break;
                default:
                    throw new NotSupportedException("Npgsql: migration operation " + op.GetType().Name + " is not supported");
            }
        }

        /// <summary>Adds one statement.</summary>
        protected void Add(string sql, bool suppressTransaction = false)
        {
            statements.Add(new MigrationStatement { Sql = sql, SuppressTransaction = suppressTransaction, BatchTerminator = ";" });
        }

        private void EnsureSchema(string name)
        {
            string schema = Split(name).Key;
            if (schemas.Add(schema))
            {
                Add("CREATE SCHEMA IF NOT EXISTS " + Q(schema));
            }
        }

        /// <summary>A column definition; a new NOT NULL column gets the CLR default so existing rows fit.</summary>
        private static string Column(ColumnModel c, bool adding)
        {
            var sb = new StringBuilder(Q(c.Name)).Append(' ').Append(Type(c));
            bool intIdentity = c.IsIdentity && (c.Type == PrimitiveTypeKind.Int16 || c.Type == PrimitiveTypeKind.Int32 || c.Type == PrimitiveTypeKind.Int64);
            string def = Default(c);
            if (intIdentity)
            {
                sb.Append(" GENERATED BY DEFAULT AS IDENTITY");
            }
            else if (c.IsIdentity && c.Type == PrimitiveTypeKind.Guid && def == null)
            {
                def = "gen_random_uuid()";
            }
            else if (adding && def == null && c.IsNullable == false && !c.IsTimestamp)
            {
                def = SqlGenerator.Literal(c.ClrDefaultValue);
            }
            if (c.IsNullable == false)
            {
                sb.Append(" NOT NULL");
            }
            if (def != null)
            {
                sb.Append(" DEFAULT ").Append(def);
            }
            return sb.ToString();
        }

        private static string Default(ColumnModel c)
        {
            return !string.IsNullOrWhiteSpace(c.DefaultValueSql) ? c.DefaultValueSql
                : c.DefaultValue != null ? SqlGenerator.Literal(c.DefaultValue) : null;
        }

        private static string Type(ColumnModel c)
        {
            if (!string.IsNullOrEmpty(c.StoreType))
            {
                bool sized = c.MaxLength != null && (c.StoreType == "varchar" || c.StoreType == "bpchar" || c.StoreType == "char");
                return c.StoreType + (sized ? "(" + c.MaxLength + ")" : "");
            }
            return NpgsqlProviderManifest.SqlType(c.Type, c.MaxLength, c.IsFixedLength == true, c.Precision, c.Scale);
        }

        /// <summary>Index names are unique per schema in PostgreSQL, so they get the table name.</summary>
        private static string IndexName(string table, string name)
        {
            return Shorten(Split(table).Value + "_" + name);
        }

        /// <summary>Keeps names within PostgreSQL's 63 bytes, replacing the tail by a hash.</summary>
        internal static string Shorten(string name)
        {
            if (Encoding.UTF8.GetByteCount(name) <= 63)
            {
                return name;
            }
            string hash = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(name))).Substring(0, 8).ToLowerInvariant();
            return name.Substring(0, 50) + "_" + hash;
        }

        private static KeyValuePair<string, string> Split(string name)
        {
            int dot = name.IndexOf('.');
            return dot < 0 ? new KeyValuePair<string, string>("dbo", name) : new KeyValuePair<string, string>(name.Substring(0, dot), name.Substring(dot + 1));
        }

        private static string Name(string name)
        {
            var p = Split(name);
            return Q(p.Key) + "." + Q(p.Value);
        }

        private static string Columns(IEnumerable<string> cols)
        {
            return string.Join(", ", cols.Select(Q));
        }

        private static string Q(string name)
        {
            return SqlGenerator.Q(name);
        }
    }
}
