// Stand-in EF6 provider for PostgreSQL, written for MyParts on top of Npgsql.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Npgsql
{
    /// <summary>
    /// Turns EF6 store command trees (queries and DML) into PostgreSQL SQL. Each relational node
    /// becomes a SELECT that later nodes extend while they can, else wrap as a subquery.
    /// </summary>
    internal sealed class SqlGenerator
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>A value: one SQL expression, or named members in order (rows, entities).</summary>
        private sealed class Node
        {
            public readonly string Sql;
            public readonly List<KeyValuePair<string, Node>> Props;

            public Node(string sql)
            {
                Sql = sql;
            }

            public Node(List<KeyValuePair<string, Node>> props)
            {
                Props = props;
            }

            public Node Get(string name)
            {
                foreach (var p in Props)
                {
                    if (p.Key == name)
                    {
                        return p.Value;
                    }
                }
                throw new InvalidOperationException("Npgsql: no member " + name);
            }
        }

        /// <summary>A SELECT under construction; Row is its output in terms of its FROM aliases.</summary>
        private sealed class Sel
        {
            public string From;
            public bool Chain;
            public Node Row;
            public readonly List<string> Where = new List<string>();
            public bool Projected, Distinct, Grouped;
            public string GroupBy, Limit, Offset;
            public List<KeyValuePair<string, string>> Order;

            public bool Pure => !Projected && !Distinct && !Grouped && Where.Count == 0 && Limit == null && Offset == null;
        }

        private readonly Dictionary<string, Node> vars = new Dictionary<string, Node>();
        private readonly HashSet<string> aliases = new HashSet<string>();
        private readonly bool literals;
        private bool dml;

        /// <summary>Parameters made for DML values.</summary>
        public readonly List<NpgsqlParameter> Parameters = new List<NpgsqlParameter>();

        /// <summary>Creates a generator; with literals, DML values are written inline (migrations).</summary>
        public SqlGenerator(bool literals)
        {
            this.literals = literals;
        }

        /// <summary>The SQL text of a query, insert, update or delete tree.</summary>
        public string Generate(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree q:
                    return q.Query.ResultType.EdmType is CollectionType
                        ? Render(Rel(q.Query, "Top"), true, null, null)
                        : "SELECT " + Expr(q.Query);
                case DbInsertCommandTree i:
                {
                    string table = Target(i);
                    var sb = new StringBuilder("INSERT INTO ").Append(table);
                    if (i.SetClauses.Count == 0)
                    {
                        sb.Append(" DEFAULT VALUES");
                    }
                    else
                    {
                        var sets = i.SetClauses.Cast<DbSetClause>().ToList();
                        sb.Append(" (").Append(string.Join(", ", sets.Select(c => Q(((DbPropertyExpression)c.Property).Property.Name))));
                        sb.Append(") VALUES (").Append(string.Join(", ", sets.Select(c => Expr(c.Value)))).Append(')');
                    }
                    return sb.Append(Returning(i.Returning)).ToString();
                }
                case DbUpdateCommandTree u:
                {
                    string table = Target(u);
                    string sets = u.SetClauses.Count == 0
                        ? Q(vars[u.Target.VariableName].Props[0].Key) + " = " + Q(vars[u.Target.VariableName].Props[0].Key)
                        : string.Join(", ", u.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name) + " = " + Expr(c.Value)));
                    return "UPDATE " + table + " SET " + sets + " WHERE " + Expr(u.Predicate) + Returning(u.Returning);
                }
                case DbDeleteCommandTree d:
                    return "DELETE FROM " + Target(d) + " WHERE " + Expr(d.Predicate);
                default:
                    throw new NotSupportedException("Npgsql: command tree " + tree.GetType().Name + " is not supported");
            }
        }

        private string Target(DbModificationCommandTree t)
        {
            dml = true;
            EntitySetBase set = ((DbScanExpression)t.Target.Expression).Target;
            vars[t.Target.VariableName] = TableRow(set, "");
            return Table(set);
        }

        private string Returning(DbExpression ret)
        {
            if (ret == null)
            {
                return "";
            }
            var leaves = new List<KeyValuePair<string, string>>();
            Leaves(Visit(ret), "C1", leaves);
            return " RETURNING " + string.Join(", ", leaves.Select(l => l.Value + " AS " + Q(l.Key)));
        }

        // ---------------------------------------------------------------- relational nodes

        private Sel Rel(DbExpression e, string hint)
        {
            switch (e)
            {
                case DbScanExpression scan:
                {
                    string a = Alias(hint);
                    return new Sel { From = Table(scan.Target) + " AS " + Q(a), Row = TableRow(scan.Target, Q(a) + ".") };
                }
                case DbFilterExpression f:
                {
                    Sel s = Input(f.Input, x => !x.Projected && !x.Distinct && !x.Grouped && x.Limit == null && x.Offset == null);
                    s.Where.Add(Expr(f.Predicate));
                    return s;
                }
                case DbProjectExpression p:
                {
                    Sel s = Input(p.Input, x => !x.Distinct);
                    s.Row = Visit(p.Projection);
                    s.Projected = true;
                    return s;
                }
                case DbSortExpression so:
                {
                    Sel s = Input(so.Input, x => !x.Distinct && x.Limit == null && x.Offset == null);
                    s.Order = Order(so.SortOrder);
                    return s;
                }
                case DbSkipExpression sk:
                {
                    Sel s = Input(sk.Input, x => !x.Distinct && x.Limit == null && x.Offset == null);
                    s.Order = Order(sk.SortOrder);
                    s.Offset = Expr(sk.Count);
                    return s;
                }
                case DbLimitExpression l:
                {
                    Sel s = Rel(l.Argument, hint);
                    if (s.Limit != null)
                    {
                        s = Wrap(s, hint);
                    }
                    s.Limit = Expr(l.Limit);
                    return s;
                }
                case DbDistinctExpression d:
                {
                    Sel s = Rel(d.Argument, hint);
                    if (s.Limit != null || s.Offset != null)
                    {
                        s = Wrap(s, hint);
                    }
                    s.Order = null;
                    s.Distinct = true;
                    return s;
                }
                case DbJoinExpression j:
                {
                    Sel l = JoinInput(j.Left), r = JoinInput(j.Right);
                    string kind = j.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN "
                        : j.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " FULL OUTER JOIN ";
                    return new Sel
                    {
                        From = l.From + kind + Paren(r) + " ON " + Expr(j.JoinCondition),
                        Chain = true,
                        Row = RowOf(new[] { j.Left.VariableName, j.Right.VariableName }, new[] { l.Row, r.Row })
                    };
                }
                case DbCrossJoinExpression cj:
                {
                    var ins = cj.Inputs.Select(JoinInput).ToList();
                    return new Sel
                    {
                        From = ins[0].From + string.Concat(ins.Skip(1).Select(x => " CROSS JOIN " + Paren(x))),
                        Chain = true,
                        Row = RowOf(cj.Inputs.Select(b => b.VariableName).ToArray(), ins.Select(x => x.Row).ToArray())
                    };
                }
                case DbApplyExpression ap:
                {
                    Sel l = JoinInput(ap.Input);
                    Sel r = Wrap(Rel(ap.Apply.Expression, ap.Apply.VariableName), ap.Apply.VariableName);
                    vars[ap.Apply.VariableName] = r.Row;
                    return new Sel
                    {
                        From = l.From + (ap.ExpressionKind == DbExpressionKind.CrossApply
                            ? " CROSS JOIN LATERAL " + r.From
                            : " LEFT OUTER JOIN LATERAL " + r.From + " ON TRUE"),
                        Chain = true,
                        Row = RowOf(new[] { ap.Input.VariableName, ap.Apply.VariableName }, new[] { l.Row, r.Row })
                    };
                }
                case DbGroupByExpression g:
                    return GroupBy(g);
                case DbUnionAllExpression _:
                case DbExceptExpression _:
                case DbIntersectExpression _:
                {
                    var b = (DbBinaryExpression)e;
                    Sel l = Rel(b.Left, hint);
                    var names = new List<string>();
                    string left = Render(l, false, names, null), right = Render(Rel(b.Right, hint), false, null, null);
                    string op = e is DbUnionAllExpression ? " UNION ALL " : e is DbExceptExpression ? " EXCEPT " : " INTERSECT ";
                    string a = Alias(hint);
                    int i = 0;
                    return new Sel { From = "((" + left + ")" + op + "(" + right + ")) AS " + Q(a), Row = Map(l.Row, _ => Q(a) + "." + Q(names[i++])) };
                }
                case DbNewInstanceExpression n when n.ResultType.EdmType is CollectionType:
                {
                    if (n.Arguments.Count == 0)
                    {
                        throw new NotSupportedException("Npgsql: empty collection constructor");
                    }
                    var names = new List<string>();
                    var parts = n.Arguments.Select((x, k) => Render(new Sel { Row = Visit(x) }, false, k == 0 ? names : null, null)).ToList();
                    string a = Alias(hint);
                    int i = 0;
                    return new Sel
                    {
                        From = "(" + string.Join(" UNION ALL ", parts) + ") AS " + Q(a),
                        Row = Map(Visit(n.Arguments[0]), _ => Q(a) + "." + Q(names[i++]))
                    };
                }
                default:
                    throw new NotSupportedException("Npgsql: expression " + e.ExpressionKind + " is not supported as a set");
            }
        }

        private Sel GroupBy(DbGroupByExpression g)
        {
            Sel s = Rel(g.Input.Expression, g.Input.VariableName);
            if (s.Projected || s.Distinct || s.Grouped || s.Limit != null || s.Offset != null)
            {
                s = Wrap(s, g.Input.VariableName);
            }
            s.Order = null;
            vars[g.Input.VariableName] = s.Row;
            vars[g.Input.GroupVariableName] = s.Row;
            var rowType = (RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType;
            var props = new List<KeyValuePair<string, Node>>();
            var keys = new List<string>();
            int i = 0;
            foreach (DbExpression k in g.Keys)
            {
                string sql = Expr(k);
                props.Add(new KeyValuePair<string, Node>(rowType.Properties[i++].Name, new Node(sql)));
                keys.Add(k is DbConstantExpression ? "CAST(" + sql + " AS " + TypeName(k.ResultType) + ")" : sql);
            }
            foreach (DbAggregate a in g.Aggregates)
            {
                props.Add(new KeyValuePair<string, Node>(rowType.Properties[i++].Name, new Node(Aggregate(a))));
            }
            s.Row = new Node(props);
            s.Projected = s.Grouped = true;
            s.GroupBy = keys.Count == 0 ? null : string.Join(", ", keys);
            return s;
        }

        private string Aggregate(DbAggregate a)
        {
            var fa = a as DbFunctionAggregate;
            if (fa == null)
            {
                throw new NotSupportedException("Npgsql: group aggregates are not supported");
            }
            string arg = (fa.Distinct ? "DISTINCT " : "") + string.Join(", ", fa.Arguments.Select(Expr));
            string type = TypeName(a.ResultType);
            switch (fa.Function.Name)
            {
                case "Count": return "CAST(count(" + arg + ") AS int4)";
                case "BigCount": return "count(" + arg + ")";
                case "Sum": return "CAST(sum(" + arg + ") AS " + type + ")";
                case "Avg": return "CAST(avg(" + arg + ") AS " + type + ")";
                case "Max": return "max(" + arg + ")";
                case "Min": return "min(" + arg + ")";
                case "StDev": return "CAST(stddev_samp(" + arg + ") AS float8)";
                case "StDevP": return "CAST(stddev_pop(" + arg + ") AS float8)";
                case "Var": return "CAST(var_samp(" + arg + ") AS float8)";
                case "VarP": return "CAST(var_pop(" + arg + ") AS float8)";
                default: throw new NotSupportedException("Npgsql: aggregate " + fa.Function.Name + " is not supported");
            }
        }

        /// <summary>Translates a binding's input and binds its variable; wraps unless ok allows extending.</summary>
        private Sel Input(DbExpressionBinding b, Func<Sel, bool> ok)
        {
            Sel s = Rel(b.Expression, b.VariableName);
            if (!ok(s))
            {
                s = Wrap(s, b.VariableName);
            }
            vars[b.VariableName] = s.Row;
            return s;
        }

        private Sel JoinInput(DbExpressionBinding b)
        {
            Sel s = Rel(b.Expression, b.VariableName);
            if (!s.Pure)
            {
                s = Wrap(s, b.VariableName);
            }
            vars[b.VariableName] = s.Row;
            return s;
        }

        private static string Paren(Sel s)
        {
            return s.Chain ? "(" + s.From + ")" : s.From;
        }

        /// <summary>Makes s a subquery in FROM; its ordering is kept where the keys are output columns.</summary>
        private Sel Wrap(Sel s, string hint)
        {
            var names = new List<string>();
            var leaves = new List<string>();
            string sql = Render(s, s.Limit != null || s.Offset != null, names, leaves);
            string a = Alias(hint);
            int i = 0;
            var w = new Sel { From = "(" + sql + ") AS " + Q(a), Row = Map(s.Row, _ => Q(a) + "." + Q(names[i++])) };
            if (s.Order != null)
            {
                w.Order = new List<KeyValuePair<string, string>>();
                foreach (var k in s.Order)
                {
                    int idx = leaves.IndexOf(k.Key);
                    if (idx < 0)
                    {
                        w.Order = null;
                        break;
                    }
                    w.Order.Add(new KeyValuePair<string, string>(Q(a) + "." + Q(names[idx]), k.Value));
                }
            }
            return w;
        }

        /// <summary>Writes the SELECT; names and leaves receive the output columns in order.</summary>
        private static string Render(Sel s, bool order, List<string> names, List<string> leafSql)
        {
            var leaves = new List<KeyValuePair<string, string>>();
            Leaves(s.Row, "C1", leaves);
            var used = new HashSet<string>();
            var sb = new StringBuilder("SELECT ");
            if (s.Distinct)
            {
                sb.Append("DISTINCT ");
            }
            for (int i = 0; i < leaves.Count; i++)
            {
                string name = leaves[i].Key;
                if (name.Length > 60 || !used.Add(name))
                {
                    int n = i + 1;
                    while (!used.Add(name = "C" + n))
                    {
                        n += leaves.Count;
                    }
                }
                names?.Add(name);
                leafSql?.Add(leaves[i].Value);
                sb.Append(i > 0 ? ", " : "").Append(leaves[i].Value).Append(" AS ").Append(Q(name));
            }
            if (s.From != null)
            {
                sb.Append(" FROM ").Append(s.From);
            }
            if (s.Where.Count > 0)
            {
                sb.Append(" WHERE ").Append(string.Join(" AND ", s.Where.Select(w => "(" + w + ")")));
            }
            if (s.GroupBy != null)
            {
                sb.Append(" GROUP BY ").Append(s.GroupBy);
            }
            if (order && s.Order != null && s.Order.Count > 0)
            {
                sb.Append(" ORDER BY ").Append(string.Join(", ", s.Order.Select(k => k.Key + k.Value)));
            }
            if (s.Limit != null)
            {
                sb.Append(" LIMIT ").Append(s.Limit);
            }
            if (s.Offset != null)
            {
                sb.Append(" OFFSET ").Append(s.Offset);
            }
            return sb.ToString();
        }

        private List<KeyValuePair<string, string>> Order(IList<DbSortClause> keys)
        {
            // NULLS FIRST ascending matches SQL Server and LINQ to Objects.
            return keys.Select(k => new KeyValuePair<string, string>(
                Expr(k.Expression) + (string.IsNullOrEmpty(k.Collation) ? "" : " COLLATE " + Q(k.Collation)),
                k.Ascending ? " ASC NULLS FIRST" : " DESC NULLS LAST")).ToList();
        }

        private static void Leaves(Node n, string name, List<KeyValuePair<string, string>> acc)
        {
            if (n.Props == null)
            {
                acc.Add(new KeyValuePair<string, string>(name, n.Sql));
                return;
            }
            foreach (var p in n.Props)
            {
                Leaves(p.Value, p.Key, acc);
            }
        }

        private static Node Map(Node n, Func<string, string> f)
        {
            return n.Props == null
                ? new Node(f(n.Sql))
                : new Node(n.Props.Select(p => new KeyValuePair<string, Node>(p.Key, Map(p.Value, f))).ToList());
        }

        private static Node RowOf(string[] names, Node[] rows)
        {
            return new Node(names.Select((n, i) => new KeyValuePair<string, Node>(n, rows[i])).ToList());
        }

        private static Node TableRow(EntitySetBase set, string prefix)
        {
            return new Node(((EntityType)set.ElementType).Properties
                .Select(p => new KeyValuePair<string, Node>(p.Name, new Node(prefix + Q(p.Name)))).ToList());
        }

        private static string Table(EntitySetBase set)
        {
            var es = set as EntitySet;
            if (es?.DefiningQuery != null)
            {
                return "(" + es.DefiningQuery + ")";
            }
            string schema = es?.Schema;
            return (string.IsNullOrEmpty(schema) ? "" : Q(schema) + ".") + Q(es?.Table ?? set.Name);
        }

        private string Alias(string hint)
        {
            string a = string.IsNullOrEmpty(hint) ? "t" : hint.Length > 40 ? hint.Substring(0, 40) : hint;
            string r = a;
            for (int n = 1; !aliases.Add(r); n++)
            {
                r = a + "_" + n;
            }
            return r;
        }

        // ---------------------------------------------------------------- values

        /// <summary>A value as a Node: rows and entities keep their members.</summary>
        private Node Visit(DbExpression e)
        {
            switch (e)
            {
                case DbVariableReferenceExpression v:
                    return vars[v.VariableName];
                case DbPropertyExpression p:
                    return Visit(p.Instance).Get(p.Property.Name);
                case DbNewInstanceExpression n when n.ResultType.EdmType is StructuralType st:
                {
                    var members = st.Members.OfType<EdmProperty>().ToList();
                    return new Node(n.Arguments.Select((x, i) => new KeyValuePair<string, Node>(members[i].Name, Visit(x))).ToList());
                }
                case DbElementExpression el:
                {
                    Sel s = Rel(el.Argument, "Element");
                    var leaves = new List<KeyValuePair<string, string>>();
                    Leaves(s.Row, "", leaves);
                    if (leaves.Count == 1)
                    {
                        string sub = "(" + Render(s, true, null, null) + ")";
                        return Map(s.Row, _ => sub);
                    }
                    Sel w = Wrap(s, "Element");
                    return Map(w.Row, leaf => "(SELECT " + leaf + " FROM " + w.From + ")");
                }
                default:
                    return new Node(Expr(e));
            }
        }

        /// <summary>A scalar value as SQL.</summary>
        private string Expr(DbExpression e)
        {
            switch (e)
            {
                case DbConstantExpression c:
                    return dml && !literals ? Param(c.Value, c.ResultType) : Literal(c.Value);
                case DbNullExpression _:
                    return "CAST(NULL AS " + TypeName(e.ResultType) + ")";
                case DbParameterReferenceExpression p:
                    return "@" + p.ParameterName;
                case DbVariableReferenceExpression _:
                case DbPropertyExpression _:
                case DbElementExpression _:
                case DbNewInstanceExpression _:
                {
                    // A one-column row (e.g. the element of a one-column subquery) is a scalar.
                    var leaves = new List<KeyValuePair<string, string>>();
                    Leaves(Visit(e), "", leaves);
                    if (leaves.Count != 1)
                    {
                        throw new NotSupportedException("Npgsql: a row cannot be used as a scalar");
                    }
                    return leaves[0].Value;
                }
                case DbComparisonExpression c:
                    return "(" + Expr(c.Left) + " " + CompareOp(c.ExpressionKind) + " " + Expr(c.Right) + ")";
                case DbAndExpression a:
                    return "(" + Expr(a.Left) + " AND " + Expr(a.Right) + ")";
                case DbOrExpression o:
                    return "(" + Expr(o.Left) + " OR " + Expr(o.Right) + ")";
                case DbNotExpression n when n.Argument is DbIsEmptyExpression x:
                    return "(EXISTS (" + Render(Rel(x.Argument, "Exists"), false, null, null) + "))";
                case DbNotExpression n:
                    return "(NOT " + Expr(n.Argument) + ")";
                case DbIsNullExpression n:
                {
                    Node v = Visit(n.Argument);
                    var leaves = new List<KeyValuePair<string, string>>();
                    Leaves(v, "", leaves);
                    return "(" + string.Join(" AND ", leaves.Select(l => l.Value + " IS NULL")) + ")";
                }
                case DbArithmeticExpression a:
                {
                    var args = a.Arguments.Select(Expr).ToList();
                    if (a.ExpressionKind == DbExpressionKind.UnaryMinus)
                    {
                        return "(-" + args[0] + ")";
                    }
                    string op = a.ExpressionKind == DbExpressionKind.Plus ? "+" : a.ExpressionKind == DbExpressionKind.Minus ? "-"
                        : a.ExpressionKind == DbExpressionKind.Multiply ? "*" : a.ExpressionKind == DbExpressionKind.Divide ? "/" : "%";
                    return "(" + args[0] + " " + op + " " + args[1] + ")";
                }
                case DbCastExpression c:
                    return "CAST(" + Expr(c.Argument) + " AS " + TypeName(c.ResultType) + ")";
                case DbCaseExpression c:
                {
                    var sb = new StringBuilder("CASE");
                    for (int i = 0; i < c.When.Count; i++)
                    {
                        sb.Append(" WHEN ").Append(Expr(c.When[i])).Append(" THEN ").Append(Expr(c.Then[i]));
                    }
                    return sb.Append(" ELSE ").Append(Expr(c.Else)).Append(" END").ToString();
                }
                case DbLikeExpression l:
                    return "(" + Expr(l.Argument) + " LIKE " + Expr(l.Pattern)
                        + (l.Escape is DbNullExpression ? "" : " ESCAPE " + Expr(l.Escape)) + ")";
                case DbInExpression i:
                    return i.List.Count == 0 ? "FALSE" : "(" + Expr(i.Item) + " IN (" + string.Join(", ", i.List.Select(Expr)) + "))";
                case DbIsEmptyExpression x:
                    return "(NOT EXISTS (" + Render(Rel(x.Argument, "IsEmpty"), false, null, null) + "))";
                case DbQuantifierExpression q:
                {
                    Sel s = Input(q.Input, x => !x.Projected && !x.Distinct && !x.Grouped && x.Limit == null && x.Offset == null);
                    string p = Expr(q.Predicate);
                    if (q.ExpressionKind == DbExpressionKind.Any)
                    {
                        s.Where.Add(p);
                        return "(EXISTS (" + Render(s, false, null, null) + "))";
                    }
                    s.Where.Add("(" + p + ") IS NOT TRUE");
                    return "(NOT EXISTS (" + Render(s, false, null, null) + "))";
                }
                case DbFunctionExpression f:
                    return Function(f);
                default:
                    throw new NotSupportedException("Npgsql: expression " + e.ExpressionKind + " is not supported");
            }
        }

        private static string CompareOp(DbExpressionKind k)
        {
            switch (k)
            {
                case DbExpressionKind.Equals: return "=";
                case DbExpressionKind.NotEquals: return "<>";
                case DbExpressionKind.LessThan: return "<";
                case DbExpressionKind.LessThanOrEquals: return "<=";
                case DbExpressionKind.GreaterThan: return ">";
                default: return ">=";
            }
        }

        private string Function(DbFunctionExpression f)
        {
            var a = f.Arguments.Select(Expr).ToList();
            string n = f.Function.Name;
            string all = "(" + string.Join(", ", a) + ")";
            if (f.Function.NamespaceName != "Edm")
            {
                bool builtIn = f.Function.BuiltInAttribute;
                string name = f.Function.StoreFunctionNameAttribute ?? n;
                string schema = f.Function.Schema;
                return (builtIn ? name : (string.IsNullOrEmpty(schema) ? "" : Q(schema) + ".") + Q(name)) + (f.Function.NiladicFunctionAttribute ? "" : all);
            }
            switch (n)
            {
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                case "Contains": return Like(f, a[0], true, true) ?? "(strpos(" + a[0] + ", " + a[1] + ") > 0)";
                case "StartsWith": return Like(f, a[0], false, true) ?? "(strpos(" + a[0] + ", " + a[1] + ") = 1)";
                case "EndsWith": return Like(f, a[0], true, false) ?? "(right(" + a[0] + ", char_length(" + a[1] + ")) = " + a[1] + ")";
                case "IndexOf": return "strpos(" + a[1] + ", " + a[0] + ")";
                case "Length": return "char_length" + all;
                case "ToLower": return "lower" + all;
                case "ToUpper": return "upper" + all;
                case "Trim": return "btrim" + all;
                case "LTrim": return "ltrim" + all;
                case "RTrim": return "rtrim" + all;
                case "Substring": return "substr" + all;
                case "Replace": return "replace" + all;
                case "Left": return "left" + all;
                case "Right": return "right" + all;
                case "Reverse": return "reverse" + all;
                case "Abs": return "abs" + all;
                case "Ceiling": return "ceiling" + all;
                case "Floor": return "floor" + all;
                case "Power": return "power" + all;
                case "Round":
                case "Truncate":
                    string fn = n == "Round" ? "round" : "trunc";
                    return a.Count == 1 ? fn + all : "CAST(" + fn + "(CAST(" + a[0] + " AS numeric), " + a[1] + ") AS " + TypeName(f.ResultType) + ")";
                case "Year":
                case "Month":
                case "Day":
                case "Hour":
                case "Minute":
                    return "CAST(date_part('" + n.ToLowerInvariant() + "', " + a[0] + ") AS int4)";
                case "Second": return "CAST(floor(date_part('second', " + a[0] + ")) AS int4)";
                case "DayOfYear": return "CAST(date_part('doy', " + a[0] + ") AS int4)";
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                case "CurrentUtcDateTime": return "(now() AT TIME ZONE 'UTC')";
                case "TruncateTime": return "date_trunc('day', " + a[0] + ")";
                case "AddYears":
                case "AddMonths":
                case "AddDays":
                case "AddHours":
                case "AddMinutes":
                case "AddSeconds":
                    return "(" + a[0] + " + " + a[1] + " * INTERVAL '1 " + n.Substring(3, n.Length - 4).ToLowerInvariant() + "')";
                case "BitwiseAnd": return "(" + a[0] + " & " + a[1] + ")";
                case "BitwiseOr": return "(" + a[0] + " | " + a[1] + ")";
                case "BitwiseXor": return "(" + a[0] + " # " + a[1] + ")";
                case "BitwiseNot": return "(~" + a[0] + ")";
                case "NewGuid": return "gen_random_uuid()";
                default: throw new NotSupportedException("Npgsql: function Edm." + n + " is not supported");
            }
        }

        /// <summary>LIKE for a constant search string (index friendly); null otherwise.</summary>
        private static string Like(DbFunctionExpression f, string target, bool anyStart, bool anyEnd)
        {
            if (!(f.Arguments[1] is DbConstantExpression c) || !(c.Value is string s))
            {
                return null;
            }
            string pattern = NpgsqlProviderManifest.Instance.EscapeLikeArgument(s);
            return "(" + target + " LIKE " + Literal((anyStart ? "%" : "") + pattern + (anyEnd ? "%" : "")) + " ESCAPE '\\')";
        }

        private string Param(object value, TypeUsage type)
        {
            string name = "p" + Parameters.Count;
            Parameters.Add(new NpgsqlParameter(name, NpgsqlServices.DbTypeOf(type)) { Value = NpgsqlServices.Normalize(value) ?? DBNull.Value });
            return "@" + name;
        }

        /// <summary>A constant as a typed SQL literal.</summary>
        internal static string Literal(object v)
        {
            switch (v)
            {
                case null:
                case DBNull _:
                    return "NULL";
                case bool b:
                    return b ? "TRUE" : "FALSE";
                case string s:
                    return "'" + s.Replace("'", "''") + "'";
                case int i:
                    return i < 0 ? "(" + i.ToString(Inv) + ")" : i.ToString(Inv);
                case long l:
                    return "CAST(" + l.ToString(Inv) + " AS int8)";
                case short sh:
                    return "CAST(" + sh.ToString(Inv) + " AS int2)";
                case byte by:
                    return "CAST(" + by.ToString(Inv) + " AS int2)";
                case sbyte sb:
                    return "CAST(" + sb.ToString(Inv) + " AS int2)";
                case decimal d:
                    return "CAST(" + d.ToString(Inv) + " AS numeric)";
                case double d:
                    return "CAST('" + d.ToString("R", Inv) + "' AS float8)";
                case float f:
                    return "CAST('" + f.ToString("R", Inv) + "' AS float4)";
                case DateTime dt:
                    return "CAST('" + dt.ToString("yyyy-MM-dd HH:mm:ss.ffffff", Inv) + "' AS timestamp)";
                case Guid g:
                    return "CAST('" + g.ToString("D") + "' AS uuid)";
                case byte[] bytes:
                    return "decode('" + Convert.ToHexString(bytes) + "', 'hex')";
                default:
                    throw new NotSupportedException("Npgsql: constant of type " + v.GetType().Name + " is not supported");
            }
        }

        private static string TypeName(TypeUsage t)
        {
            return NpgsqlProviderManifest.StoreTypeName(((PrimitiveType)t.EdmType).PrimitiveTypeKind);
        }

        /// <summary>Quotes an identifier.</summary>
        internal static string Q(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
