using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using Obberel.DI.SqlDialects;

namespace Obberel.DI
{
    public delegate void TableAdapterEventHandler(object sender, TableAdapterEventArgs e);

    /// <summary>
    /// Sent with the events a TableAdapter raises around Add, Update and Remove.
    /// </summary>
    public class TableAdapterEventArgs : EventArgs
    {
        public TableAdapterEventArgs()
        {
        }

        public TableAdapterEventArgs(TableAdapter table, eState stateRecord)
        {
            Table = table;
            StateRecord = stateRecord;
        }

        public TableAdapter Table { get; set; }
        public eState StateRecord { get; set; }
        public string DBName => Table?.DBName;

        /// <summary>
        /// A before-handler sets it to stop the operation.
        /// </summary>
        public bool Cancel { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Sent when the StateRecord of a TableAdapter changes; StateRecord is the new state.
    /// </summary>
    public class ChangeStateEventArgs : EventArgs
    {
        public ChangeStateEventArgs(eState stateRecord)
        {
            StateRecord = stateRecord;
        }

        public eState StateRecord { get; }
    }

    /// <summary>
    /// Something stored in a database; DBName is the database (schema) it lives in.
    /// </summary>
    public abstract class DataObject
    {
        [Browsable(false)] public virtual string DBName { get; set; }
    }

    /// <summary>
    /// The fields of a TableAdapter, found by name (the one of that exact name first, then ignoring case: a query
    /// holding a line's Id and an index's ID names each).
    /// </summary>
    public class TableAdapterFieldCollection : List<TableAdapterField>
    {
        public TableAdapterFieldCollection()
        {
        }

        public TableAdapterFieldCollection(IEnumerable<TableAdapterField> fields) : base(fields)
        {
        }

        public TableAdapterField this[string name]
        {
            get
            {
                var field = Find(c => c.Name == name) ?? Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
                if (field == null)
                    throw new KeyNotFoundException($"Campo [{name}] não encontrado.");
                return field;
            }
        }

        public bool Contains(string name)
        {
            return Exists(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds the field as read from the query of the given alias, named alias in the result.
        /// </summary>
        public void Add(TableAdapterField field, string aliasTableName, string alias)
        {
            Add(new TableAdapterField(field) { AliasTableName = aliasTableName, Alias = alias });
        }
    }

    /// <summary>
    /// A row of one table. The table's columns are the TableAdapterField fields the class declares;
    /// Add, Update, Remove and Save write the row through the dialect of the connection, with the
    /// values as parameters, and raise the before/after events; StateRecord tells what Save does. Its table, state,
    /// log and database are not browsable: a grid of rows with no columns set shows their fields only.
    /// </summary>
    public class TableAdapter : DataObject, INotifyPropertyChanged
    {
        private static readonly ConcurrentDictionary<Type, FieldInfo[]> FieldsByType = new ConcurrentDictionary<Type, FieldInfo[]>();

        private eState _stateRecord = eState.New;

        /// <summary>
        /// A loose adapter of no table (a query's own row) holds nothing to insert (None); a table's row starts New, the
        /// state the add-on's save checks read as a record to insert.
        /// </summary>
        public TableAdapter() : this(null, true)
        {
            _stateRecord = eState.None;
        }

        /// <summary>
        /// isCompanyTable tells whether the table belongs to the company (false: the add-on's own).
        /// isMultiDbSupport (the table stands in each company's database), preventDadaBaseLoad and
        /// UserField change nothing here: the database is the DBName the caller sets, and an adapter
        /// reads nothing until it is asked to.
        /// </summary>
        public TableAdapter(string tableName, bool isCompanyTable = true, bool? isUserTable = null, bool? tableIncludes = null,
            bool? AddFriendlyName = null, bool? useCodeGeneratorType = null, bool? isSaveKeys = null,
            bool isMultiDbSupport = false, bool preventDadaBaseLoad = true, bool UserField = false)
        {
            TableName = tableName;
            IsCompanyTable = isUserTable ?? tableIncludes ?? AddFriendlyName ?? useCodeGeneratorType ?? isSaveKeys ?? isCompanyTable;
            _collumns = new TableAdapterFieldCollection();
            CollectFields();
        }

        /// <summary>
        /// Takes the declared fields into Collumns. Fields a constructor sets after the base one
        /// are taken the next time Collumns is read.
        /// </summary>
        private void CollectFields()
        {
            var complete = true;
            foreach (var fieldInfo in GetFieldInfos(GetType()))
            {
                var field = (TableAdapterField)fieldInfo.GetValue(this);
                if (field == null)
                {
                    complete = false;
                    continue;
                }

                if (field.Owner == this && _collumns.Contains(field))
                    continue;
                field.Owner = this;
                _collumns.Add(field);
            }

            _fieldsCollected = complete;
        }

        private readonly TableAdapterFieldCollection _collumns;
        private bool _fieldsCollected;

        public TableAdapterFieldCollection Collumns
        {
            get
            {
                if (!_fieldsCollected)
                    CollectFields();
                return _collumns;
            }
        }

        /// <summary>
        /// The names of the fields whose change raises PropertyChanged; every field's when null.
        /// </summary>
        public List<string> PropertyChangedNotify { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The names of the fields whose change raises PropertyChanging; every field's when null.
        /// </summary>
        public List<string> PropertyChangingNotify { get; set; }

        /// <summary>
        /// Raised with the field as sender before a field takes a value set on it; the field's
        /// ValueNew is the value being set.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        // Set while the row's PropertyChanging/PropertyChanged handlers run: the fields they set raise no events (a
        // disagreement line's handlers set each other's value and quantity, and its changing handler resets both).
        private bool _raising;

        internal void OnFieldChanging(TableAdapterField field)
        {
            if (Loading || _raising || PropertyChanging == null)
                return;
            if (PropertyChangingNotify != null && !PropertyChangingNotify.Contains(field.Name))
                return;
            _raising = true;
            try { PropertyChanging(field, new PropertyChangingEventArgs(field.Name)); }
            finally { _raising = false; }
        }

        internal void OnFieldChanged(TableAdapterField field)
        {
            if (Loading || _raising || PropertyChanged == null)
                return;
            if (PropertyChangedNotify != null && !PropertyChangedNotify.Contains(field.Name))
                return;
            _raising = true;
            try { PropertyChanged(this, new PropertyChangedEventArgs(field.Name)); }
            finally { _raising = false; }
        }

        /// <summary>
        /// A table of the given database, such as the company's own tables.
        /// </summary>
        public TableAdapter(string dbName, string tableName) : this(tableName, true)
        {
            DBName = dbName;
        }

        private static FieldInfo[] GetFieldInfos(Type type)
        {
            return FieldsByType.GetOrAdd(type, t =>
            {
                var chain = new List<Type>();
                for (var current = t; current != null && current != typeof(TableAdapter); current = current.BaseType)
                    chain.Insert(0, current);
                return chain.SelectMany(c => c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    .Where(f => f.FieldType == typeof(TableAdapterField))
                    .ToArray();
            });
        }

        [Browsable(false)] public string TableName { get; set; }
        [Browsable(false)] public bool IsCompanyTable { get; set; }

        /// <summary>
        /// The messages of the last validation of the row.
        /// </summary>
        public List<Log> LogCollection { get; set; } = new List<Log>();
        public List<TableAdapterField> KeyFields => Collumns.Where(c => c.IsKey).ToList();

        /// <summary>
        /// The fields stored in the table (not the calculated ones).
        /// </summary>
        public List<TableAdapterField> TableFields => Collumns.Where(c => c.IsTableField).ToList();

        [Browsable(false)] public eState StateRecord
        {
            get { return _stateRecord; }
            set
            {
                if (_stateRecord == value)
                    return;
                _stateRecord = value;
                OnStateRecordChanged?.Invoke(this, new ChangeStateEventArgs(value));
            }
        }

        /// <summary>
        /// Raised when StateRecord takes another value (a row marked modified or removed, read or saved).
        /// </summary>
        public event EventHandler<ChangeStateEventArgs> OnStateRecordChanged;

        /// <summary>
        /// True while values read from the database are being set, so the row stays unchanged.
        /// </summary>
        internal bool Loading { get; set; }

        public event TableAdapterEventHandler OnBeforeAdd;
        public event TableAdapterEventHandler OnAfterAdd;
        public event TableAdapterEventHandler OnBeforeUpdate;
        public event TableAdapterEventHandler OnAfterUpdate;
        public event TableAdapterEventHandler OnBeforeRemove;
        public event TableAdapterEventHandler OnAfterRemove;
        public event TableAdapterEventHandler OnAfterCreate;
        private Logs.TableAdapterLog _tableAdapterLog;

        /// <summary>
        /// The history of this table's rows.
        /// </summary>
        [Browsable(false)] public Logs.TableAdapterLog TableAdapterLog => _tableAdapterLog ?? (_tableAdapterLog = new Logs.TableAdapterLog(this));

        private bool _autoLog = true;

        /// <summary>
        /// When false, Add, Update and Remove write no row to the log (bulk changes).
        /// </summary>
        public void SetAutoLog(bool autoLog)
        {
            _autoLog = autoLog;
        }

        public TableAdapterField GetTableField(string name)
        {
            return Collumns[name];
        }

        public bool IsModifyState()
        {
            return StateRecord == eState.Modify;
        }

        public bool IsEqualStateRecord(eState state)
        {
            return StateRecord == state;
        }

        public event TableAdapterEventHandler OnBeforeSelect;
        public event TableAdapterEventHandler OnAfterSelect;

        /// <summary>
        /// Marks a row read from the database as modified, so Save updates it.
        /// </summary>
        public void SetModifyState()
        {
            if (StateRecord == eState.None)
                StateRecord = eState.Modify;
        }

        /// <summary>
        /// The rows of the query; all rows of the table when no query is given.
        /// </summary>
        public DataTable GetData(TableQuery query = null)
        {
            var statment = SqlDialectFactory.Generator.GetSelectStatment(query ?? new TableQuery(this));
            return Connection.Instance.SqlServerQuery(statment.Item1, statment.Item2);
        }

        /// <summary>
        /// Adds this table's fields to the query's columns; on HANA the memo columns (size 4000) are
        /// read cast to NVARCHAR(4000) and the flags cast to BOOLEAN, under their own names.
        /// </summary>
        public void FormatFieldsBlob<T>(TableQuery query) where T : TableAdapter
        {
            var generator = SqlDialectFactory.Generator;
            var isHana = Connection.Instance.IsHana;
            foreach (var column in Collumns)
            {
                string cast = null;
                if (isHana && column.IsTableField && column.Size == 4000)
                    cast = "NVARCHAR(4000)";
                else if (isHana && column.IsTableField && column.DbType == DbType.Boolean)
                    cast = "BOOLEAN";
                if (cast == null)
                {
                    query.Fields.Add(column);
                    continue;
                }

                query.Fields.Add(new TableAdapterField(column.Name, column.Description, column.DbType)
                {
                    FieldType = eFieldType.eQuery,
                    Value = $"CAST({generator.Quote(query.Alias)}.{generator.Quote(column.Name)} AS {cast})"
                });
            }
        }

        public List<T> FillCollection<T>(DataRowCollection rows) where T : new()
        {
            if (rows.Count == 0)
                return new List<T>();
            var table = rows[0].Table.Clone();
            foreach (DataRow row in rows)
                table.ImportRow(row);
            return Fill<T>(table, DBName);
        }

        /// <summary>
        /// Creates the table in DBName when it does not exist (then raises OnAfterCreate), or adds
        /// the columns it lacks; then loads the initial values. DataBaseAdapter.Start calls it for
        /// every TableAdapter of the add-on. An adapter whose
        /// table is not the add-on's overrides it with nothing.
        /// </summary>
        public virtual void Create()
        {
            var generator = SqlDialectFactory.Generator;
            var columns = Connection.Instance.ExistsColumns(DataBase, TableName);
            var created = columns.Count == 0;
            if (created)
                Connection.Instance.SqlServerExecute(generator.GetCreateTable(this));
            else
                foreach (var field in TableFields.Where(f => !columns.Contains(f.Name, StringComparer.OrdinalIgnoreCase)))
                    Connection.Instance.SqlServerExecute(generator.GetAddColumn(this, field));
            TableAdapterLog.Create();
            // OnAfterCreate is raised only for a table this call created: its handlers seed the new table.
            if (created)
                Raise(OnAfterCreate, eState.None);
            if (InicialValue || OnBeforeLoadValues != null || OnAfterLoadValues != null)
                LoadValues();
        }

        /// <summary>
        /// When set, Create fills the table with InicialValues (set by the OnBeforeLoadValues
        /// handlers), matched to the stored rows by the InicialFieldName column.
        /// </summary>
        [Browsable(false)] public bool InicialValue { get; set; }

        [Browsable(false)] public string InicialFieldName { get; set; }

        public List<TableAdapter> InicialValues { get; set; } = new List<TableAdapter>();

        public event TableAdapterEventHandler OnBeforeLoadValues;

        /// <summary>
        /// Raised by LoadValues once the initial rows are stored.
        /// </summary>
        public event TableAdapterEventHandler OnAfterLoadValues;

        /// <summary>
        /// Adds the initial rows the table lacks and brings the stored ones up to date.
        /// </summary>
        public void LoadValues()
        {
            OnBeforeLoadValues?.Invoke(this, new TableAdapterEventArgs(this, eState.New));
            var keyName = InicialFieldName ?? KeyFields.FirstOrDefault()?.Name;
            if (keyName == null || InicialValues == null)
            {
                Raise(OnAfterLoadValues, eState.None);
                return;
            }
            var stored = GetData().Rows.Cast<DataRow>().ToDictionary(r => Convert.ToString(r[keyName]), r => r);
            foreach (var value in InicialValues)
            {
                value.DBName = DBName;
                if (!stored.TryGetValue(value.Collumns[keyName].GetString(), out var row))
                {
                    value.StateRecord = eState.New;
                    value.Save();
                    continue;
                }

                var changed = value.TableFields.Any(f => row.Table.Columns.Contains(f.Name) && !Equals(Convert.ToString(row[f.Name]), f.GetString()));
                if (changed)
                {
                    value.StateRecord = eState.Modify;
                    value.Save();
                }
            }

            Raise(OnAfterLoadValues, eState.None);
        }

        private bool Raise(TableAdapterEventHandler handler, eState state)
        {
            if (handler == null)
                return true;
            var args = new TableAdapterEventArgs(this, state);
            handler(this, args);
            return !args.Cancel;
        }

        private string DataBase => string.IsNullOrEmpty(DBName) ? Connection.Instance.ConnectionParameter.Database : DBName;

        /// <summary>
        /// Inserts the row; a key generated by the database is read back into its field. The insert and the after-add
        /// handlers are one transaction (joining the caller's): when it rolls back, the row takes back its key and state.
        /// </summary>
        public virtual void Add()
        {
            if (!Raise(OnBeforeAdd, eState.New))
                return;

            using (var trans = TransManager.GetTrans(nameof(Add)))
            {
                trans.OnRollback(UndoOnRollback());
                var generator = SqlDialectFactory.Generator;
                var statment = generator.GetInsertStatment(this);
                Connection.Instance.SqlServerExecute(statment.Item1, statment.Item2);

                var identity = Collumns.FirstOrDefault(c => c.AutoIncrement);
                if (identity != null)
                {
                    Loading = true;
                    try
                    {
                        identity.Value = TableAdapterField.ConvertTo(
                            Connection.Instance.Dialect.GetLastInsertId(DataBase, TableName, identity.Name),
                            identity.DbType == DbType.Int64 ? typeof(long) : typeof(int));
                    }
                    finally
                    {
                        Loading = false;
                    }
                }

                if (_autoLog)
                    TableAdapterLog.Write(false);
                // The after-add handlers still see the row as new (a contract line then adds its instalments).
                Raise(OnAfterAdd, eState.New);
                StateRecord = eState.None;
                ClearChanged();
                trans.Complete();
            }
        }

        /// <summary>
        /// Writes the stored fields changed since the row was read or saved, on the row found by its key; with the
        /// after-update handlers in one transaction, as Add.
        /// </summary>
        public virtual void Update()
        {
            if (!Raise(OnBeforeUpdate, eState.Modify))
                return;

            using (var trans = TransManager.GetTrans(nameof(Update)))
            {
                trans.OnRollback(UndoOnRollback());
                var statment = SqlDialectFactory.Generator.GetUpdateStatment(this);
                Connection.Instance.SqlServerExecute(statment.Item1, statment.Item2);

                StateRecord = eState.None;
                ClearChanged();
                if (_autoLog)
                    TableAdapterLog.Write(false);
                Raise(OnAfterUpdate, eState.Modify);
                trans.Complete();
            }
        }

        /// <summary>
        /// Deletes the row found by its key; with the after-remove handlers in one transaction, as Add, so a handler
        /// that refuses the removal undoes it. The after-remove handlers still see the row as removed (a document then
        /// removes its attachments).
        /// </summary>
        public virtual void Remove()
        {
            if (!Raise(OnBeforeRemove, eState.Remove))
                return;

            using (var trans = TransManager.GetTrans(nameof(Remove)))
            {
                trans.OnRollback(UndoOnRollback());
                var statment = SqlDialectFactory.Generator.GetDeleteStatment(this);
                Connection.Instance.SqlServerExecute(statment.Item1, statment.Item2);

                if (_autoLog)
                    TableAdapterLog.Write(true);
                Raise(OnAfterRemove, eState.Remove);
                StateRecord = eState.None;
                trans.Complete();
            }
        }

        /// <summary>
        /// What puts the row back as it was before a save its transaction rolls back: its key, state and changed fields.
        /// </summary>
        private Action UndoOnRollback()
        {
            var state = StateRecord;
            var identity = Collumns.FirstOrDefault(c => c.AutoIncrement);
            var key = identity?.Value;
            var changed = Collumns.Where(c => c.Changed).ToList();
            return () =>
            {
                identity?.SetLoadedValue(key);
                changed.ForEach(c => c.Changed = true);
                StateRecord = state;
            };
        }

        private void ClearChanged()
        {
            foreach (var field in Collumns)
                field.Changed = false;
        }

        public void Delete()
        {
            Remove();
        }

        /// <summary>
        /// Adds, updates or removes the row as its StateRecord says; an unchanged row is left alone.
        /// </summary>
        public virtual void Save()
        {
            switch (StateRecord)
            {
                case eState.New:
                    Add();
                    break;
                case eState.Modify:
                    Update();
                    break;
                case eState.Remove:
                case eState.Inactive:
                    Remove();
                    break;
            }
        }

        /// <summary>
        /// Saves each row of the list as its StateRecord says.
        /// </summary>
        public void SaveLines<T>(IList<T> lines) where T : TableAdapter
        {
            if (lines == null)
                return;
            foreach (var line in lines.ToList())
                line.Save();
        }

        /// <summary>
        /// Reads the row whose key is the value of the key fields; false when there is none.
        /// </summary>
        public bool GetByKey()
        {
            var query = new TableQuery(this);
            foreach (var key in KeyFields)
                query.Where.Add(new QueryParam(key, key.Value));
            var statment = SqlDialectFactory.Generator.GetSelectStatment(query);
            var table = Connection.Instance.SqlServerQuery(statment.Item1, statment.Item2);
            if (table.Rows.Count == 0)
                return false;
            Fill(table.Rows[0]);
            return true;
        }

        /// <summary>
        /// Reads the row with the given key values, in the order of the key fields.
        /// </summary>
        public bool GetByKey(params object[] keys)
        {
            var keyFields = KeyFields;
            for (var i = 0; i < keyFields.Count && i < keys.Length; i++)
                keyFields[i].Value = keys[i];
            return GetByKey();
        }

        /// <summary>
        /// Takes the values of the row's columns that have a field of the same name; the row is
        /// then unchanged.
        /// </summary>
        public void Fill(DataRow row)
        {
            Raise(OnBeforeSelect, eState.None);
            Loading = true;
            try
            {
                foreach (DataColumn column in row.Table.Columns)
                {
                    var field = Collumns.Find(c => string.Equals(c.ColumnName, column.ColumnName, StringComparison.OrdinalIgnoreCase))
                                ?? Collumns.Find(c => string.Equals(c.Name, column.ColumnName, StringComparison.OrdinalIgnoreCase));
                    field?.SetLoadedValue(row[column]);
                }
            }
            finally
            {
                Loading = false;
            }

            StateRecord = eState.None;
            ClearChanged();
            Raise(OnAfterSelect, eState.None);
        }

        /// <summary>
        /// Runs the query and turns each row into a T: a TableAdapter is filled through its fields,
        /// anything else through its writable properties of the same names (and so is a column of
        /// the query that is no field of the adapter, such as a calculated one).
        /// </summary>
        public List<T> FillCollection<T>(TableQuery query) where T : new()
        {
            return Fill<T>(GetData(query), DBName, query.ParseNullToEmptyValue);
        }

        /// <summary>
        /// Fills from the rows given; from the rows of the query when none are given.
        /// </summary>
        public List<T> FillCollection<T>(TableQuery query, DataTable data) where T : new()
        {
            return Fill<T>(data ?? GetData(query), DBName, query.ParseNullToEmptyValue);
        }

        public static List<T> Fill<T>(DataTable table, string dbName = null, bool parseNullToEmptyValue = false) where T : new()
        {
            var result = new List<T>();
            var properties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

            List<(DataColumn Column, PropertyInfo Property, MethodInfo Setter)> settable = null;
            foreach (DataRow row in table.Rows)
            {
                var item = new T();
                if (item is TableAdapter adapter)
                {
                    if (dbName != null && adapter.DBName == null)
                        adapter.DBName = dbName;
                    adapter.Fill(row);
                }

                // The columns that set a property, found once (an adapter's fields are the same in every row): for an
                // adapter, those that are none of its fields.
                settable ??= table.Columns.Cast<DataColumn>()
                    .Select(column => (Column: column, Property: properties.TryGetValue(column.ColumnName, out var property) ? property : null))
                    .Where(c => c.Property != null && !(item is TableAdapter filled && filled.Collumns.Exists(field =>
                        string.Equals(field.ColumnName, c.Column.ColumnName, StringComparison.OrdinalIgnoreCase) || string.Equals(field.Name, c.Column.ColumnName, StringComparison.OrdinalIgnoreCase))))
                    .Select(c => (c.Column, c.Property, Setter: c.Property.GetSetMethod(true)))
                    .Where(c => c.Setter != null)
                    .ToList();

                foreach (var (column, property, setter) in settable)
                {
                    var value = TableAdapterField.ConvertTo(row[column], property.PropertyType);
                    if (value == null && parseNullToEmptyValue && property.PropertyType == typeof(string))
                        value = string.Empty;
                    setter.Invoke(item, new[] { value });
                }

                result.Add(item);
            }

            return result;
        }

        public void CopyBy<T>(T other) where T : TableAdapter
        {
            CopyBy((TableAdapter)other);
        }

        /// <summary>
        /// Takes the values of the other row's fields of the same names, and its state.
        /// </summary>
        public void CopyBy(TableAdapter other)
        {
            if (other == null)
                return;
            Loading = true;
            try
            {
                foreach (var field in other.Collumns)
                {
                    var mine = Collumns.Find(c => string.Equals(c.Name, field.Name, StringComparison.OrdinalIgnoreCase));
                    mine?.SetLoadedValue(field.Value);
                    if (mine != null)
                        mine.Changed = field.Changed;
                }
            }
            finally
            {
                Loading = false;
            }

            DBName = other.DBName ?? DBName;
            StateRecord = other.StateRecord;
        }
    }

    public static class TableAdapterExtentions
    {
        /// <summary>
        /// Runs the query and turns each row into an adapter of the table's own type.
        /// </summary>
        public static List<T> FillCollection<T>(this T table, TableQuery query) where T : TableAdapter
        {
            var result = new List<T>();
            foreach (DataRow row in table.GetData(query).Rows)
            {
                var item = (T)Activator.CreateInstance(table.GetType());
                item.DBName = table.DBName;
                item.Fill(row);
                result.Add(item);
            }

            return result;
        }
    }
}
