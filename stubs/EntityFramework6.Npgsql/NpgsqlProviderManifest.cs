// Stand-in EF6 provider for PostgreSQL, written for MyParts on top of Npgsql.
using System;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;

namespace Npgsql
{
    /// <summary>Maps EDM types to PostgreSQL store types (ProviderManifest.xml) and back.</summary>
    public sealed class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>The shared manifest.</summary>
        public static readonly NpgsqlProviderManifest Instance = new NpgsqlProviderManifest();

        private NpgsqlProviderManifest()
            : base(XmlReader.Create(typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("Npgsql.ProviderManifest.xml")))
        {
        }

        /// <inheritdoc />
        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            string name = storeType.EdmType.Name;
            PrimitiveType edm = StoreTypeNameToEdmPrimitiveType[name];
            switch (name)
            {
                case "varchar":
                case "bpchar":
                    int? len = MaxLength(storeType);
                    return len == null
                        ? TypeUsage.CreateStringTypeUsage(edm, true, name == "bpchar")
                        : TypeUsage.CreateStringTypeUsage(edm, true, name == "bpchar", len.Value);
                case "text":
                    return TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "numeric":
                    byte? p = ByteFacet(storeType, "Precision"), s = ByteFacet(storeType, "Scale");
                    return p == null ? TypeUsage.CreateDecimalTypeUsage(edm) : TypeUsage.CreateDecimalTypeUsage(edm, p.Value, s ?? 0);
                case "bytea":
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        /// <inheritdoc />
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            PrimitiveType edm = edmType.EdmType as PrimitiveType;
            if (edm == null)
            {
                throw new NotSupportedException("Npgsql: no store type for " + edmType);
            }
            string name = StoreTypeName(edm.PrimitiveTypeKind);
            PrimitiveType store = StoreTypeNameToStorePrimitiveType[name];
            switch (edm.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    int? len = MaxLength(edmType);
                    if (len == null)
                    {
                        return TypeUsage.CreateDefaultTypeUsage(store);
                    }
                    bool fixedLength = edmType.Facets.TryGetValue("FixedLength", false, out Facet f) && f.Value is bool b && b;
                    return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType[fixedLength ? "bpchar" : "varchar"], true, fixedLength, len.Value);
                case PrimitiveTypeKind.Decimal:
                    return TypeUsage.CreateDecimalTypeUsage(store, ByteFacet(edmType, "Precision") ?? 18, ByteFacet(edmType, "Scale") ?? 2);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(store);
            }
        }

        /// <inheritdoc />
        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every information type, including the store schema definition and mapping, gives
            // null in this stub. The EntityFramework6.Npgsql manifest instead returns XML readers
            // for its embedded schema definition and mapping resources.
            return null;
        }

        /// <inheritdoc />
        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = '\\';
            return true;
        }

        /// <inheritdoc />
        public override string EscapeLikeArgument(string argument)
        {
            return argument.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
        }

        /// <inheritdoc />
        public override bool SupportsInExpression()
        {
            return true;
        }

        /// <summary>The plain PostgreSQL type name (no facets) for a primitive kind.</summary>
        internal static string StoreTypeName(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return "bool";
                case PrimitiveTypeKind.Byte: return "smallint";
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "int2";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Single: return "float4";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.Binary: return "bytea";
                default: throw new NotSupportedException("Npgsql: type " + kind + " is not supported");
            }
        }

        /// <summary>The column type in SQL, with length or precision.</summary>
        internal static string SqlType(PrimitiveTypeKind kind, int? maxLength, bool fixedLength, byte? precision, byte? scale)
        {
            if (kind == PrimitiveTypeKind.String && maxLength != null)
            {
                return (fixedLength ? "char(" : "varchar(") + maxLength + ")";
            }
            if (kind == PrimitiveTypeKind.Decimal)
            {
                return "numeric(" + (precision ?? 18) + "," + (scale ?? 2) + ")";
            }
            return StoreTypeName(kind);
        }

        /// <summary>The column type in SQL of a store type usage.</summary>
        internal static string SqlType(TypeUsage storeType)
        {
            string name = storeType.EdmType.Name;
            if (name == "varchar" || name == "bpchar")
            {
                int? len = MaxLength(storeType);
                return len == null ? name : name + "(" + len + ")";
            }
            if (name == "numeric")
            {
                byte? p = ByteFacet(storeType, "Precision");
                return p == null ? name : "numeric(" + p + "," + (ByteFacet(storeType, "Scale") ?? 0) + ")";
            }
            return name;
        }

        private static int? MaxLength(TypeUsage t)
        {
            return t.Facets.TryGetValue("MaxLength", false, out Facet f) && !f.IsUnbounded && f.Value is int i ? i : (int?)null;
        }

        private static byte? ByteFacet(TypeUsage t, string name)
        {
            return t.Facets.TryGetValue(name, false, out Facet f) && f.Value is byte b ? b : (byte?)null;
        }
    }
}
