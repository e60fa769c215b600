/*
 * Turns TableQuery trees and TableAdapter rows into SQL text for SQL Server or HANA, an engine
 * fixed in the constructor, and pairs each statement with the parameters its markers refer to.
 * Each public statement builder starts an empty parameter list and passes it through the private
 * helpers, so AddParameter numbers markers p0, p1 and onward across the whole statement, nested
 * selects and joins included. A select finds the alias that reads each field (AliasOf) and decides
 * which joined queries must become derived tables (Derived). It then writes joins, conditions,
 * grouping, order and the row limit. Insert, update and delete are keyed by the adapter's key
 * fields, and the table methods write CREATE TABLE and ALTER TABLE column definitions with
 * engine-specific types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Obberel.DI.SqlDialects
{
    /// <summary>
    /// Writes the SQL of TableAdapters and TableQuerys for one engine: SQL Server ([names],
    /// @parameters, TOP) or HANA ("names", :parameters, LIMIT). Values always go as parameters,
    /// returned with the text.
    /// </summary>
    public class SqlGenerator
    {
        /// <summary>
        /// Read by every method that writes engine-specific syntax; it is set once, so an instance
        /// writes for a single engine.
        /// </summary>
        private readonly bool _isHana;

        public SqlGenerator(DbServerType dbServerType)
        {
            DbServerType = dbServerType;
            _isHana = dbServerType == DbServerType.Hana;
        }

        public DbServerType DbServerType { get; }

        public string Quote(string name)
        {
            // Embedded closing characters are doubled so a name cannot end its quotes: a"b becomes
            // "a""b" on HANA, and a]b becomes [a]]b] on SQL Server.
            return _isHana ? "\"" + name.Replace("\"", "\"\"") + "\"" : "[" + name.Replace("]", "]]") + "]";
        }

        public string ParameterName(int index) => _isHana ? "p" + index : "@p" + index;

        public string ParameterMarker(int index) => _isHana ? ":p" + index : "@p" + index;

        /// <summary>
        /// The table with its database (schema) when the adapter names one.
        /// </summary>
        public string TableName(TableAdapter table)
        {
            // Example: DBName SBO and table T give "SBO"."T" on HANA and [SBO].dbo.[T] on SQL
            // Server; with no DBName, only the quoted table name is written.
            if (string.IsNullOrEmpty(table.DBName))
                return Quote(table.TableName);
            return _isHana
                ? Quote(table.DBName) + "." + Quote(table.TableName)
                : Quote(table.DBName) + ".dbo." + Quote(table.TableName);
        }

        private string AddParameter(List<TableAdapterField> parameters, TableAdapterField field, object value, DbType? dbType = null)
        {
            // The index is the list's count before adding, so a statement's first parameter is p0
            // and each later one takes the next number, whichever nested select or join adds it.
            // The parameter copies the field's name, type, size and precision. With no field it is
            // named p plus the index, and with no type given it is a String. Enum values are sent
            // as their int value.
            var index = parameters.Count;
            var parameter = new TableAdapterField(field?.Name ?? "p" + index, null, dbType ?? field?.DbType ?? DbType.String, field?.Size ?? 0, field?.Precision ?? 0)
            {
                Value = value is Enum ? Convert.ToInt32(value) : value,
                ParameterName = ParameterName(index)
            };
            parameters.Add(parameter);
            // The caller places this marker in the SQL text where the value belongs.
            return ParameterMarker(index);
        }

        #region Select

        /// <summary>
        /// One parameter list is shared by the outer select and by every union member, derived
        /// table and join it writes.
        /// </summary>
        public Tuple<string, List<TableAdapterField>> GetSelectStatment(TableQuery query)
        {
            var parameters = new List<TableAdapterField>();
            var sql = GetSelect(query, parameters);
            return Tuple.Create(sql, parameters);
        }

        private string GetSelect(TableQuery query, List<TableAdapterField> parameters)
        {
            // The query and the queries reachable from it; the resolvers below search this list to
            // find which alias reads a field.
            var queries = query.AllQueries().ToList();
            var sql = new StringBuilder("SELECT ");
            if (query.Distinct)
                sql.Append("DISTINCT ");
            // SQL Server puts the limit after SELECT and DISTINCT (SELECT DISTINCT TOP 10 ...);
            // HANA gets LIMIT 10 at the end instead.
            if (query.Top > 0 && !_isHana)
                sql.Append("TOP ").Append(query.Top).Append(' ');

            var fields = new List<string>();
            // a derived table's fields (and those of the queries joined to it) are selected inside it
            var inDerived = new HashSet<TableQuery>(queries.Where(q => q != query && Derived(queries, q)).SelectMany(q => q.AllQueries()));
            foreach (var current in queries.Where(q => !inDerived.Contains(q)))
            {
                // The outer query selects its Fields, or all its table's fields when it lists
                // none; each other query only adds the fields added to it.
                var selected = current != query ? current.AddedFields
                    : current.Fields.Count == 0 && current.Table != null ? current.Table.TableFields
                    : current.Fields;
                // A field the caller adds again to a query that started with it is read once.
                fields.AddRange(selected.Distinct().Select(f => FieldSelect(queries, current, f)));
            }

            sql.Append(string.Join(", ", fields));
            sql.Append(" FROM ");
            // A query with internal queries reads from their rows combined by UNION ALL, each
            // written by this same method with the shared parameter list; otherwise it reads its
            // own table. Either source gets the query's alias.
            if (query.InternalQuery.Count > 0)
                sql.Append('(').Append(string.Join(" UNION ALL ", query.InternalQuery.Select(q => GetSelect(q, parameters)))).Append(')');
            else
                sql.Append(TableName(query.Table));
            sql.Append(' ').Append(Quote(query.Alias));

            var joinWhere = new List<string>();
            // Joins are written before WHERE, so their parameters take lower numbers than those of
            // the outer conditions, in the order the markers appear.
            AppendJoins(queries, query, sql, parameters, joinWhere);

            // The query's own conditions, then each group as one parenthesised condition joined to them by AND.
            var where = new StringBuilder(Where(queries, query, query.Where, parameters) ?? string.Empty);
            foreach (var group in query.Wheres)
            {
                var groupSql = Where(queries, query, group, parameters);
                // An empty group writes nothing, so no dangling AND is left.
                if (groupSql == null)
                    continue;
                if (where.Length > 0)
                    where.Append(" AND ");
                where.Append(groupSql);
            }

            if (where.Length > 0)
                sql.Append(" WHERE ").Append(where);

            // Grouped and ordered fields resolve their alias as conditions do; ORDER BY also
            // honours the alias its QueryParam names and writes ASC unless DESC is asked.
            if (query.GroupBy.Count > 0)
                sql.Append(" GROUP BY ").Append(string.Join(", ", query.GroupBy.Select(f => Column(queries, query, f, null))));

            if (query.OrderBy.Count > 0)
                sql.Append(" ORDER BY ").Append(string.Join(", ", query.OrderBy.Select(o =>
                    Column(queries, query, o.QueryParam.Field, o.QueryParam.AliasTableName) + (o.Order == eOrder.DESC ? " DESC" : " ASC"))));

            if (query.Top > 0 && _isHana)
                sql.Append(" LIMIT ").Append(query.Top);

            return sql.ToString();
        }

        private void AppendJoins(List<TableQuery> queries, TableQuery query, StringBuilder sql, List<TableAdapterField> parameters, List<string> where)
        {
            foreach (var join in query.Joins)
            {
                var joined = join.TableQuery;
                // Any relationship other than Left or Right is written as INNER JOIN.
                switch (join.RelationShip)
                {
                    case eJoinRelationShip.Left: sql.Append(" LEFT JOIN "); break;
                    case eJoinRelationShip.Right: sql.Append(" RIGHT JOIN "); break;
                    default: sql.Append(" INNER JOIN "); break;
                }

                // A derived join is written as a subselect that holds its own joins and
                // conditions, so only the join condition goes in ON, or 1 = 1 when there is none.
                // It does not recurse, since the subselect already wrote its joins.
                if (Derived(queries, joined))
                {
                    sql.Append('(').Append(GetSelect(joined, parameters)).Append(") ").Append(Quote(joined.Alias));
                    sql.Append(" ON ").Append(Where(queries, joined, join.Where, parameters) ?? "1 = 1");
                    continue;
                }

                sql.Append(TableName(joined.Table)).Append(' ').Append(Quote(joined.Alias));
                var on = new List<string>();
                // For a flat join, the join condition, the joined query's own conditions and its
                // groups all go into ON rather than the outer WHERE, so on a LEFT JOIN they filter
                // the joined rows without dropping rows of the left side.
                var joinWhere = Where(queries, joined, join.Where, parameters);
                if (joinWhere != null)
                    on.Add(joinWhere);
                var joinedWhere = Where(queries, joined, joined.Where, parameters);
                if (joinedWhere != null)
                    on.Add(joinedWhere);
                foreach (var group in joined.Wheres)
                {
                    var groupSql = Where(queries, joined, group, parameters);
                    if (groupSql != null)
                        on.Add(groupSql);
                }

                sql.Append(" ON ").Append(on.Count == 0 ? "1 = 1" : string.Join(" AND ", on));
                // Joins of the joined query follow it directly, nested to any depth, all resolving
                // fields against the same query list.
                AppendJoins(queries, joined, sql, parameters, where);
            }
        }

        /// <summary>
        /// A joined query whose own conditions name a query joined to it is read as a derived table
        /// (its fields from its table and joins, under its conditions): joined flat, its conditions
        /// would name a table not joined yet. So is one by whose alias a field reads a column that it
        /// selects and its table lacks (the measurement documents' DC, read for its measurement's
        /// contract): joined flat, that column would not be found.
        /// </summary>
        private static bool Derived(List<TableQuery> queries, TableQuery joined)
        {
            // inner holds the aliases of the queries joined under this one (the first of
            // AllQueries is skipped). Because && binds before ||, the second test applies even
            // when nothing is joined under it. That test looks for a field read by this query's
            // alias whose name the table lacks but one of the query's fields selects as a column.
            var inner = joined.AllQueries().Skip(1).Select(q => q.Alias).ToList();
            return inner.Count > 0 && (new[] { joined.Where }.Concat(joined.Wheres).SelectMany(w => w)
                .Any(p => inner.Contains(AliasOf(queries, joined, p.Field, p.AliasTableName))
                          || p.Value1Column != null && inner.Contains(AliasOf(queries, joined, p.Value1Column.Field, p.Value1Column.AliasTableName)))
                || queries.SelectMany(q => q.Fields).Any(f => f.AliasTableName == joined.Alias
                    && !joined.Table.Collumns.Contains(f.Name) && joined.Fields.Any(s => s.ColumnName == f.Name)));
        }

        /// <summary>
        /// The alias of the query whose table the field belongs to; the given query's otherwise.
        /// </summary>
        private static string AliasOf(List<TableQuery> queries, TableQuery query, TableAdapterField field, string aliasTableName)
        {
            // Precedence: the alias given with the condition, then the field's own alias, then the
            // query whose table owns the field; the given query's alias is the last fallback.
            if (!string.IsNullOrEmpty(aliasTableName))
                return aliasTableName;
            if (!string.IsNullOrEmpty(field.AliasTableName))
                return field.AliasTableName;
            if (field.Owner != null)
            {
                if (query.Table == field.Owner)
                    return query.Alias;
                // A field of another adapter of the same table (a helper's own instance, as the
                // contract columns the measurement lists add) is read from the query of that table.
                var owner = queries.FirstOrDefault(q => q.Table == field.Owner)
                            ?? queries.FirstOrDefault(q => q.Table != null && q.InternalQuery.Count == 0 && q.Table.TableName == field.Owner.TableName);
                if (owner != null)
                    return owner.Alias;
            }
            // a field of no table that the query's table lacks is a column another query selects (a derived table's)
            else if (query.Table != null && !query.Table.Collumns.Any(c => c.Name == field.Name))
            {
                // a column a caller added to another query's table (a draft line's U_ContractLineId) is read from it
                var holding = queries.FirstOrDefault(q => q.Table != null && q.Table.Collumns.Any(c => ReferenceEquals(c, field)));
                if (holding != null)
                    return holding.Alias;
                // Failing that, the first other query that selects a column of that name supplies
                // it.
                var selecting = queries.FirstOrDefault(q => q != query && q.Fields.Any(f => f.ColumnName == field.ColumnName));
                if (selecting != null)
                    return selecting.Alias;
            }

            return query.Alias;
        }

        /// <summary>
        /// The field is a column of the rows of the query's internal queries, named as they select it.
        /// </summary>
        private static bool FromInternalQuery(List<TableQuery> queries, TableQuery query, TableAdapterField field, string aliasTableName)
        {
            // A union query's columns are addressed by its alias and the column name, since its
            // rows come from selects, not from its table.
            return query.InternalQuery.Count > 0 && AliasOf(queries, query, field, aliasTableName) == query.Alias;
        }

        private string Column(List<TableQuery> queries, TableQuery query, TableAdapterField field, string aliasTableName)
        {
            // Example: field Name of a query aliased T0 reads "T0"."Name" on HANA. A field that is
            // no table field writes only its quoted column name.
            if (FromInternalQuery(queries, query, field, aliasTableName))
                return Quote(query.Alias) + "." + Quote(field.ColumnName);
            if (!field.IsTableField)
                return Quote(field.ColumnName);
            return Quote(AliasOf(queries, query, field, aliasTableName)) + "." + Quote(field.Name);
        }

        private string FieldSelect(List<TableQuery> queries, TableQuery query, TableAdapterField field)
        {
            // Each selected column is renamed to the field's ColumnName, so readers find it by
            // that name whatever table or alias it came from; a field that is no column selects
            // its value as a literal.
            if (field.IsTableField || FromInternalQuery(queries, query, field, null))
                return Column(queries, query, field, null) + " AS " + Quote(field.ColumnName);
            return Literal(field.Value) + " AS " + Quote(field.ColumnName);
        }

        /// <summary>
        /// The value of a field that is no column: text is an SQL expression, numbers and flags are
        /// written as they are.
        /// </summary>
        private static string Literal(object value)
        {
            // Invariant culture writes decimals with a dot, so 12.5m gives 12.5 whatever the
            // process culture. A string goes in unquoted as SQL text and must be a valid
            // expression. true gives 1 and false gives 0; an enum gives its int value.
            switch (value)
            {
                case null: return "NULL";
                case string text: return text;
                case bool flag: return flag ? "1" : "0";
                case Enum e: return Convert.ToInt32(e).ToString(CultureInfo.InvariantCulture);
                case IFormattable number: return number.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        private string Where(List<TableQuery> queries, TableQuery query, WhereCollection where, List<TableAdapterField> parameters)
        {
            // Null or empty collections return null so callers can skip them; otherwise all
            // conditions are wrapped in one pair of parentheses.
            if (where == null || where.Count == 0)
                return null;
            var sql = new StringBuilder("(");
            for (var i = 0; i < where.Count; i++)
            {
                // The first condition's Relationship is ignored; each later one is joined by OR,
                // AND NOT or AND. Example: conditions a, b (Or) and c (Not) give (a OR b AND NOT
                // c), which SQL evaluates as a OR (b AND NOT c).
                var param = where[i];
                // a group whose Relationship is Or joins all its conditions by OR (a search on several columns)
                if (i > 0)
                    sql.Append(param.Relationship == eRelationship.Or || where.Relationship == eRelationship.Or ? " OR " : param.Relationship == eRelationship.Not ? " AND NOT " : " AND ");
                sql.Append(Condition(queries, query, param, parameters));
            }

            return sql.Append(')').ToString();
        }

        private string Condition(List<TableQuery> queries, TableQuery query, QueryParam param, List<TableAdapterField> parameters)
        {
            // The left side is always a column. The right side is another column when Value1Column
            // is set, and in that case no parameter is added.
            var column = Column(queries, query, param.Field, param.AliasTableName);
            string other;
            if (param.Value1Column != null)
                other = Column(queries, query, param.Value1Column.Field, param.Value1Column.AliasTableName);
            else
                other = null;

            switch (param.Condition)
            {
                case eCondition.IsNull:
                    return column + " IS NULL";
                case eCondition.IsNotNull:
                    return column + " IS NOT NULL";
                case eCondition.Like:
                    // The value sec is sent as the parameter %sec% and matches anywhere in the
                    // text; compared with a column, that column is the pattern unchanged.
                    return column + " LIKE " + (other ?? AddParameter(parameters, param.Field, "%" + Convert.ToString(param.Value1, CultureInfo.InvariantCulture) + "%", DbType.String));
                case eCondition.In:
                case eCondition.NotIn:
                    var values = Values(param.Value1).ToList();
                    // An empty list would write IN (), which is not valid SQL, so In matches no
                    // row (1 = 0) and NotIn matches every row (1 = 1). Otherwise each value gets
                    // its own parameter: with none before it, {3, 7} writes IN (@p0, @p1) on SQL
                    // Server.
                    if (values.Count == 0)
                        return param.Condition == eCondition.In ? "1 = 0" : "1 = 1";
                    return column + (param.Condition == eCondition.In ? " IN (" : " NOT IN (") +
                           string.Join(", ", values.Select(v => AddParameter(parameters, param.Field, v))) + ")";
                case eCondition.Between:
                    // Both bounds are parameters, lower first, and BETWEEN includes them.
                    return column + " BETWEEN " + AddParameter(parameters, param.Field, param.Value1) + " AND " + AddParameter(parameters, param.Field, param.Value2);
            }

            // A null value with no column becomes IS NULL, or IS NOT NULL for Different, because =
            // NULL is never true in SQL. Greater, Less and the other comparisons also fall into IS
            // NULL here.
            if (other == null && param.Value1 == null)
                return column + (param.Condition == eCondition.Different ? " IS NOT NULL" : " IS NULL");

            other = other ?? AddParameter(parameters, param.Field, param.Value1);
            switch (param.Condition)
            {
                case eCondition.Different: return column + " <> " + other;
                case eCondition.Greater: return column + " > " + other;
                case eCondition.GreaterEqual: return column + " >= " + other;
                case eCondition.Less: return column + " < " + other;
                case eCondition.LessEqual: return column + " <= " + other;
                // Equal and any condition not listed above compare with =.
                default: return column + " = " + other;
            }
        }

        /// <summary>
        /// The values of an In: a list, or a text of values separated by commas.
        /// </summary>
        private static IEnumerable<object> Values(object value)
        {
            // Example: the text "1, 'A', ,2" yields 1, A and 2; items are trimmed of spaces and
            // single quotes, and empty ones are dropped. The string case must come before
            // IEnumerable, since a string is also a sequence of chars. Any other single value
            // becomes a one-item list.
            switch (value)
            {
                case null: return Enumerable.Empty<object>();
                case string text: return text.Split(',').Select(v => v.Trim().Trim('\'')).Where(v => v.Length > 0);
                case IEnumerable list: return list.Cast<object>();
                default: return new[] { value };
            }
        }

        #endregion

        #region Insert, update, delete

        public Tuple<string, List<TableAdapterField>> GetInsertStatment(TableAdapter table)
        {
            var parameters = new List<TableAdapterField>();
            // Identity and read-only columns are left to the engine. Every other field is sent
            // whether or not it changed, its value a parameter in field order.
            var fields = table.TableFields.Where(f => !f.AutoIncrement && !f.ReadOnly).ToList();
            var values = fields.Select(f => AddParameter(parameters, f, f.Value)).ToList();
            var sql = $"INSERT INTO {TableName(table)} ({string.Join(", ", fields.Select(f => Quote(f.Name)))}) VALUES ({string.Join(", ", values)})";
            return Tuple.Create(sql, parameters);
        }

        public Tuple<string, List<TableAdapterField>> GetUpdateStatment(TableAdapter table)
        {
            var parameters = new List<TableAdapterField>();
            // only the fields changed since the row was read or saved; with none, the key is set to itself
            var sets = table.TableFields.Where(f => !f.IsKey && !f.AutoIncrement && !f.ReadOnly && f.Changed)
                .Select(f => Quote(f.Name) + " = " + AddParameter(parameters, f, f.Value)).ToList();
            // This keeps SET non-empty, so the statement stays valid when nothing changed: SET
            // [Id] = [Id].
            if (sets.Count == 0)
                sets.AddRange(table.KeyFields.Select(k => Quote(k.Name) + " = " + Quote(k.Name)));
            // SET parameters are numbered before the key ones because KeyWhere runs after the SET
            // list is built.
            var sql = $"UPDATE {TableName(table)} SET {string.Join(", ", sets)} WHERE {KeyWhere(table, parameters)}";
            return Tuple.Create(sql, parameters);
        }

        public Tuple<string, List<TableAdapterField>> GetDeleteStatment(TableAdapter table)
        {
            var parameters = new List<TableAdapterField>();
            var sql = $"DELETE FROM {TableName(table)} WHERE {KeyWhere(table, parameters)}";
            return Tuple.Create(sql, parameters);
        }

        private string KeyWhere(TableAdapter table, List<TableAdapterField> parameters)
        {
            // A keyless adapter throws here, so update and delete fail before any SQL is returned.
            // Several keys are joined by AND, each value a parameter.
            var keys = table.KeyFields;
            if (keys.Count == 0)
                throw new InvalidOperationException($"A tabela [{table.TableName}] não tem chave.");
            return string.Join(" AND ", keys.Select(k => Quote(k.Name) + " = " + AddParameter(parameters, k, k.Value)));
        }

        #endregion

        #region Tables

        /// <summary>
        /// The column type of a field on this engine.
        /// </summary>
        public string ColumnType(TableAdapterField field)
        {
            // Types HANA lacks are mapped to near ones: Byte and Boolean to SMALLINT, and Guid to
            // NVARCHAR(36), the length of a GUID's text form.
            switch (field.DbType)
            {
                case DbType.Int16: return "SMALLINT";
                case DbType.Int32: return _isHana ? "INTEGER" : "INT";
                case DbType.Int64: return "BIGINT";
                case DbType.Byte: return _isHana ? "SMALLINT" : "TINYINT";
                case DbType.Boolean: return _isHana ? "SMALLINT" : "BIT";
                case DbType.Decimal:
                case DbType.Currency:
                    // a size with no decimal places given (a quotation's index value) keeps the default six
                    var size = field.Size > 0 ? field.Size : 19;
                    // Example: Size 0 and Precision 0 give DECIMAL(19, 6); Size 10 with no
                    // precision gives DECIMAL(10, 6).
                    var precision = field.Precision > 0 ? field.Precision : 6;
                    return $"DECIMAL({size}, {precision})";
                case DbType.Double: return _isHana ? "DOUBLE" : "FLOAT";
                case DbType.Date: return "DATE";
                case DbType.Time: return "TIME";
                case DbType.DateTime:
                case DbType.DateTime2: return _isHana ? "TIMESTAMP" : "DATETIME";
                case DbType.Guid: return _isHana ? "NVARCHAR(36)" : "UNIQUEIDENTIFIER";
                case DbType.Binary: return _isHana ? "BLOB" : "VARBINARY(MAX)";
                default:
                    // A size from 1 to 5000 gives NVARCHAR of that size. No size or a larger one
                    // gives an unbounded type: NCLOB on HANA, NVARCHAR(MAX) on SQL Server.
                    if (field.Size > 0 && field.Size <= 5000)
                        return $"NVARCHAR({field.Size})";
                    return _isHana ? "NCLOB" : "NVARCHAR(MAX)";
            }
        }

        private string ColumnDefinition(TableAdapterField field)
        {
            var definition = Quote(field.Name) + " " + ColumnType(field);
            if (field.AutoIncrement)
                definition += _isHana ? " GENERATED BY DEFAULT AS IDENTITY" : " IDENTITY(1,1)";
            // Key and identity columns are NOT NULL; other columns state no nullability and take
            // the engine's default.
            if (field.IsKey || field.AutoIncrement)
                definition += " NOT NULL";
            return definition;
        }

        public string GetCreateTable(TableAdapter table)
        {
            var columns = table.TableFields.Select(ColumnDefinition).ToList();
            var keys = table.KeyFields;
            if (keys.Count > 0)
                columns.Add($"PRIMARY KEY ({string.Join(", ", keys.Select(k => Quote(k.Name)))})");
            // HANA writes CREATE COLUMN TABLE. The primary key, when there is one, is added as a
            // constraint after the columns.
            return $"CREATE{(_isHana ? " COLUMN" : string.Empty)} TABLE {TableName(table)} ({string.Join(", ", columns)})";
        }

        public string GetAddColumn(TableAdapter table, TableAdapterField field)
        {
            // HANA wants the column definition in parentheses after ADD, while SQL Server takes it
            // bare.
            return _isHana
                ? $"ALTER TABLE {TableName(table)} ADD ({ColumnDefinition(field)})"
                : $"ALTER TABLE {TableName(table)} ADD {ColumnDefinition(field)}";
        }

        #endregion
    }
}
