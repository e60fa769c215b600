using System;
using System.Collections.Generic;
using System.Linq;

namespace Obberel.DI
{
    public enum eJoinRelationShip
    {
        Inner = 0,
        Left = 1,
        Right = 2,
        InnerJoin = Inner,
        LeftJoin = Left,
        LeftOuterJoin = Left,
    }

    /// <summary>
    /// One condition of a where: the field, how it compares and with what — values (sent as
    /// parameters) or another column (Value1Column). Relationship joins it to the condition before.
    /// </summary>
    public class QueryParam
    {
        public QueryParam(TableAdapterField field)
        {
            Field = field;
            Value1 = field?.Value;
            AliasTableName = field?.AliasTableName;
        }

        public QueryParam(TableAdapterField field, object value) : this(field, eCondition.Equal, value)
        {
        }

        /// <summary>
        /// A condition given without a value: IsNull, IsNotNull, or one whose values the caller sets
        /// afterwards (Value1, Value1Column).
        /// </summary>
        public QueryParam(TableAdapterField field, eCondition condition) : this(field)
        {
            Condition = condition;
        }

        /// <summary>
        /// A condition on a column of the query's table named by its name and type.
        /// </summary>
        public QueryParam(string fieldName, System.Data.DbType dbType, object value, eCondition condition = eCondition.Equal)
            : this(new TableAdapterField(fieldName, null, dbType), condition, value)
        {
        }

        /// <summary>
        /// A value that is itself a field compares the field with that column (a join's condition).
        /// </summary>
        public QueryParam(TableAdapterField field, eCondition condition, object value1, object value2 = null) : this(field)
        {
            Condition = condition;
            Value1 = value1;
            Value2 = value2;
            if (value1 is TableAdapterField column)
            {
                Value1 = null;
                Value1Column = new QueryParam(column);
            }
        }

        public TableAdapterField Field { get; set; }
        public eCondition Condition { get; set; } = eCondition.Equal;
        public object Value1 { get; set; }
        public object Value2 { get; set; }

        public object Value
        {
            get { return Value1; }
            set { Value1 = value; }
        }

        /// <summary>
        /// Compares the field with this other column instead of with a value.
        /// </summary>
        public QueryParam Value1Column { get; set; }

        public eRelationship Relationship { get; set; } = eRelationship.And;

        public eRelationship RelationShip
        {
            get { return Relationship; }
            set { Relationship = value; }
        }

        /// <summary>
        /// The alias of the query's table the field is read from; found from the field's table when
        /// empty.
        /// </summary>
        public string AliasTableName { get; set; }
    }

    /// <summary>
    /// Conditions joined each to the one before by its Relationship; as a whole it is one
    /// parenthesised condition, joined to the others of a query by Relationship.
    /// </summary>
    public class WhereCollection : List<QueryParam>
    {
        public WhereCollection()
        {
        }

        public WhereCollection(QueryParam queryParam, params QueryParam[] queryParams) : base(new[] { queryParam }.Concat(queryParams))
        {
        }

        public eRelationship Relationship { get; set; } = eRelationship.And;

        public eRelationship Relation
        {
            get { return Relationship; }
            set { Relationship = value; }
        }
    }

    /// <summary>
    /// A table (or query) joined to a TableQuery on the conditions of Where.
    /// </summary>
    public class Join
    {
        public Join(TableQuery tableQuery, WhereCollection where, eJoinRelationShip relationShip = eJoinRelationShip.Inner)
        {
            TableQuery = tableQuery;
            Where = where ?? new WhereCollection();
            RelationShip = relationShip;
        }

        public TableQuery TableQuery { get; set; }
        public WhereCollection Where { get; set; }
        public eJoinRelationShip RelationShip { get; set; }
    }

    public class OrderBy
    {
        public OrderBy(QueryParam queryParam, eOrder order = eOrder.ASC)
        {
            QueryParam = queryParam;
            Order = order;
        }

        public QueryParam QueryParam { get; set; }
        public eOrder Order { get; set; }
    }

    /// <summary>
    /// A SELECT on a TableAdapter's table: the fields (all stored fields when none is added),
    /// joins, where conditions, order, TOP and DISTINCT. SqlDialectFactory.Generator writes it.
    /// Built with isMain true (the default), its Fields start with the table's stored fields,
    /// which the caller extends or clears; built with false, they start empty.
    /// </summary>
    public class TableQuery
    {
        private static int _aliasCount;
        private string _alias;

        public TableQuery()
        {
        }

        /// <summary>
        /// isMain tells the query is the main one of a select, not one joined to it.
        /// </summary>
        public TableQuery(TableAdapter tableAdapter, bool isMain = true, string alias = null, bool? isUserTable = null, bool? isAll = null,
            bool? joinAutomatic = null, bool? isHeader = null, bool? withStringQuery = null, bool? applyPermission = null,
            bool? hasAliasList = null, bool? condition = null, string pTableAlias = null, string aliasTB = null,
            string aliasName = null, string TableName = null, bool parseNullToEmpyVal = true)
        {
            Table = tableAdapter;
            IsMain = isUserTable ?? isAll ?? joinAutomatic ?? isHeader ?? withStringQuery ?? applyPermission ?? hasAliasList ?? condition ?? isMain;
            _alias = alias ?? pTableAlias ?? aliasTB ?? aliasName ?? TableName;
            ParseNullToEmptyValue = parseNullToEmpyVal;
            if (IsMain && tableAdapter != null)
                Fields.AddRange(_startFields = tableAdapter.TableFields);
        }

        public TableQuery(TableAdapter tableAdapter, bool? combineObjects, string alias = null)
            : this(tableAdapter, combineObjects ?? true, alias)
        {
        }

        /// <summary>
        /// A copy of the query (its lists are new lists holding the same items), to be extended.
        /// </summary>
        public TableQuery(TableQuery query)
        {
            Table = query.Table;
            IsMain = query.IsMain;
            _alias = query.Alias;
            ParseNullToEmptyValue = query.ParseNullToEmptyValue;
            Fields.AddRange(query.Fields);
            _startFields = query._startFields;
            Where = new WhereCollection { Relationship = query.Where.Relationship };
            Where.AddRange(query.Where);
            Wheres.AddRange(query.Wheres);
            Joins.AddRange(query.Joins);
            OrderBy.AddRange(query.OrderBy);
            GroupBy.AddRange(query.GroupBy);
            InternalQuery.AddRange(query.InternalQuery);
            Distinct = query.Distinct;
            Top = query.Top;
        }

        /// <summary>
        /// When set, an empty text read into an object is "" instead of null.
        /// </summary>
        public bool ParseNullToEmptyValue { get; set; } = true;

        public TableAdapter Table { get; set; }

        /// <summary>
        /// The query's table adapter (Table), by the name some repositories use.
        /// </summary>
        public TableAdapter Context
        {
            get { return Table; }
            set { Table = value; }
        }

        public bool IsMain { get; set; }

        /// <summary>
        /// The database (schema) of the query's table.
        /// </summary>
        public string DbName
        {
            get { return Table?.DBName; }
            set { Table.DBName = value; }
        }

        public string Alias
        {
            get { return _alias ?? (_alias = "TQ" + System.Threading.Interlocked.Increment(ref _aliasCount)); }
            set { _alias = value; }
        }

        public TableAdapterFieldCollection Fields { get; } = new TableAdapterFieldCollection();

        private List<TableAdapterField> _startFields = new List<TableAdapterField>();

        /// <summary>
        /// The fields a query joined to another adds to the select: the ones added to it, not the
        /// table's fields it started with (while they still lead its Fields).
        /// </summary>
        internal IEnumerable<TableAdapterField> AddedFields =>
            Fields.Skip(Fields.TakeWhile((f, i) => i < _startFields.Count && ReferenceEquals(f, _startFields[i])).Count());
        public WhereCollection Where { get; set; } = new WhereCollection();
        public List<WhereCollection> Wheres { get; } = new List<WhereCollection>();
        public List<Join> Joins { get; } = new List<Join>();
        public List<OrderBy> OrderBy { get; } = new List<OrderBy>();
        public List<TableAdapterField> GroupBy { get; } = new List<TableAdapterField>();
        public bool Distinct { get; set; }

        /// <summary>
        /// When it holds queries, the query reads from their rows (all of them, one query after the
        /// other) instead of from a table: its fields are their columns, named as they select them.
        /// </summary>
        public List<TableQuery> InternalQuery { get; } = new List<TableQuery>();

        /// <summary>
        /// Reads only this many rows; 0 reads all.
        /// </summary>
        public int Top { get; set; }

        /// <summary>
        /// This query and the ones joined to it, at any depth.
        /// </summary>
        public IEnumerable<TableQuery> AllQueries()
        {
            yield return this;
            foreach (var join in Joins)
                foreach (var query in join.TableQuery.AllQueries())
                    yield return query;
        }
    }
}
