using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obberel.DI.SqlDialects;

namespace Obberel.DI.Logs
{
    /// <summary>
    /// The history of a TableAdapter's rows, kept in its twin table (table name + "Log"): every
    /// Add, Update and Remove of a row whose key is a generated number writes a copy of the row
    /// there, numbered per row (InstanceLog) with the row's key (BaseIdLog), the date, the machine,
    /// the user and whether it was the removal.
    /// </summary>
    public class TableAdapterLog
    {
        public struct FieldsName
        {
            public static readonly string InstanceLog = "InstanceLog";
            public static readonly string BaseIdLog = "BaseIdLog";
            public static readonly string DateAddLog = "DateAddLog";
            public static readonly string MachineLog = "MachineLog";
            public static readonly string UserNameLog = "UserNameLog";
            public static readonly string WasDeletedLog = "WasDeletedLog";
        }

        private static readonly ConcurrentDictionary<string, bool> LogTables = new ConcurrentDictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        private readonly List<TableAdapterField> _addedColumns = new List<TableAdapterField>();

        public TableAdapterLog(TableAdapter table)
        {
            Table = table;
        }

        public TableAdapter Table { get; }

        public string TableName => Table.TableName + "Log";

        /// <summary>
        /// Only rows keyed by one generated number have a history.
        /// </summary>
        public bool IsLogged
        {
            get
            {
                var keys = Table.KeyFields;
                return keys.Count == 1 && keys[0].AutoIncrement;
            }
        }

        private string DataBase => string.IsNullOrEmpty(Table.DBName) ? Connection.Instance.ConnectionParameter.Database : Table.DBName;

        /// <summary>
        /// A column added to the table after it was built (a user field) is kept in the history too.
        /// </summary>
        public void AddColumn(TableAdapterField field)
        {
            if (!_addedColumns.Contains(field))
                _addedColumns.Add(field);
        }

        private List<TableAdapterField> Columns()
        {
            return Table.TableFields.Concat(_addedColumns.Where(f => !Table.TableFields.Contains(f)))
                .GroupBy(f => f.Name, StringComparer.OrdinalIgnoreCase).Select(g => g.First()).ToList();
        }

        private TableAdapter LogAdapter()
        {
            var log = new TableAdapter(TableName, false) { DBName = Table.DBName };
            log.Collumns.Add(new TableAdapterField(FieldsName.BaseIdLog, FieldsName.BaseIdLog, DbType.Int32, isKey: true));
            log.Collumns.Add(new TableAdapterField(FieldsName.InstanceLog, FieldsName.InstanceLog, DbType.Int32, isKey: true));
            log.Collumns.Add(new TableAdapterField(FieldsName.DateAddLog, FieldsName.DateAddLog, DbType.DateTime));
            log.Collumns.Add(new TableAdapterField(FieldsName.MachineLog, FieldsName.MachineLog, 100));
            log.Collumns.Add(new TableAdapterField(FieldsName.UserNameLog, FieldsName.UserNameLog, 100));
            log.Collumns.Add(new TableAdapterField(FieldsName.WasDeletedLog, FieldsName.WasDeletedLog, DbType.Boolean));
            foreach (var field in Columns())
                log.Collumns.Add(new TableAdapterField(field.Name, field.Description, field.DbType, field.Size, field.Precision) { Value = field.Value });
            return log;
        }

        /// <summary>
        /// Creates the history table, or adds the columns it lacks.
        /// </summary>
        public void Create()
        {
            if (!IsLogged)
                return;
            LogAdapter().Create();
            LogTables[DataBase + "." + TableName] = true;
        }

        private bool Exists()
        {
            return LogTables.GetOrAdd(DataBase + "." + TableName, _ => Connection.Instance.ExistsColumns(DataBase, TableName).Count > 0);
        }

        /// <summary>
        /// Writes the row's current values as the next entry of its history.
        /// </summary>
        public void Write(bool wasDeleted)
        {
            if (!IsLogged || !Exists())
                return;
            var log = LogAdapter();
            var baseId = Table.KeyFields[0].GetInt32();
            log.Collumns[FieldsName.BaseIdLog].Value = baseId;
            log.Collumns[FieldsName.InstanceLog].Value = History().Rows.Count + 1;
            log.Collumns[FieldsName.DateAddLog].Value = DataBaseAdapter.GetServerDate();
            log.Collumns[FieldsName.MachineLog].Value = Environment.MachineName;
            log.Collumns[FieldsName.UserNameLog].Value = Connection.Instance.ConnectionParameter.UserName;
            log.Collumns[FieldsName.WasDeletedLog].Value = wasDeleted;
            log.StateRecord = eState.New;
            log.Add();
        }

        /// <summary>
        /// The history of the row, oldest entry first.
        /// </summary>
        public DataTable History()
        {
            var log = LogAdapter();
            var query = new TableQuery(log);
            query.Where.Add(new QueryParam(log.Collumns[FieldsName.BaseIdLog], Table.KeyFields[0].GetInt32()));
            query.OrderBy.Add(new OrderBy(new QueryParam(log.Collumns[FieldsName.InstanceLog])));
            return log.GetData(query);
        }

        public DataTable GetData() => IsLogged && Exists() ? History() : new DataTable();
    }
}
