using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using Obberel.DI.SqlDialects;

namespace Obberel.DI
{
    public delegate void DBEventHandler(object sender, DBEventArgs e);

    /// <summary>
    /// Sent around a database update: the version stored before it and the one being installed.
    /// </summary>
    public class DBEventArgs : EventArgs
    {
        public DBEventArgs(Version oldVersion, Version newVersion)
        {
            OldVersion = oldVersion;
            NewVersion = newVersion;
        }

        public Version OldVersion { get; }
        public Version NewVersion { get; }
    }

    /// <summary>
    /// The version of an assembly's tables stored in a database: one row per installed version.
    /// </summary>
    public class AppVersion : TableAdapter
    {
        public const string TableNameDefault = "AppVersion";

        private readonly TableAdapterField m_AssemblyName = new TableAdapterField("AssemblyName", "Assembly", 200) { IsKey = true };
        private readonly TableAdapterField m_Version = new TableAdapterField("Version", "Versão", 50) { IsKey = true };
        private readonly TableAdapterField m_DateAdd = new TableAdapterField("DateAdd", "Data", DbType.DateTime);

        public AppVersion() : base(TableNameDefault, false)
        {
        }

        public string AssemblyName { get { return m_AssemblyName.GetString(); } set { m_AssemblyName.Value = value; } }
        public string Version { get { return m_Version.GetString(); } set { m_Version.Value = value; } }
        public DateTime DateAdd { get { return m_DateAdd.GetDateTime(); } set { m_DateAdd.Value = value; } }
    }

    /// <summary>
    /// The database of an add-on. Start connects, creates the database (schema) when missing, and,
    /// when the assembly's version differs from the one stored, creates the tables of the
    /// assembly's TableAdapters and adds their missing columns between OnBeforeUpdate and
    /// OnAfterUpdate, then stores the new version.
    /// </summary>
    public class DataBaseAdapter
    {
        public string DataBaseName { get; set; }
        public Assembly Assembly { get; set; }

        /// <summary>
        /// When set, Start only connects: the stored version is not compared and no table is
        /// created or altered.
        /// </summary>
        public bool NotCheckVersion { get; set; }

        public event DBEventHandler OnBeforeUpdate;
        public event DBEventHandler OnAfterUpdate;

        public void Start(ConnectionParameter connectionParameter, BackgroundWorker backgroundWorker = null)
        {
            var connection = Connection.Instance;
            connection.ConnectionParameter = connectionParameter;
            if (string.IsNullOrEmpty(DataBaseName))
                DataBaseName = connectionParameter.CompanyDb;

            var dialect = connection.Dialect;
            if (connection.DontCreateDb)
                dialect.SetDefaultDatabase(DataBaseName);
            else
                dialect.CreateDbIfDosentExists(DataBaseName);
            dialect.CheckIfReadCommitedSnapshotEnabled(DataBaseName);

            if (Assembly == null || NotCheckVersion)
                return;

            new AppVersion { DBName = DataBaseName }.Create();

            var assemblyName = Assembly.GetName();
            var newVersion = assemblyName.Version ?? new Version(0, 0, 0, 0);
            var oldVersion = GetStoredVersion(assemblyName.Name);
            if (oldVersion != null && oldVersion == newVersion)
                return;

            var args = new DBEventArgs(oldVersion ?? new Version(0, 0, 0, 0), newVersion);
            OnBeforeUpdate?.Invoke(this, args);

            var tables = GetTableAdapters().ToList();
            // A table whose initial values read another table of the add-on that a fresh database does not have yet
            // (ObjectTypeDocument stamps the document tables) is done again once every table exists.
            var again = new List<TableAdapter>();
            for (var i = 0; i < tables.Count; i++)
            {
                try
                {
                    tables[i].Create();
                }
                catch (System.Data.Common.DbException)
                {
                    again.Add(tables[i]);
                }
                if (backgroundWorker != null && backgroundWorker.WorkerReportsProgress)
                    backgroundWorker.ReportProgress((i + 1) * 100 / tables.Count, tables[i].TableName);
            }
            again.ForEach(table => table.Create());

            new AppVersion
            {
                DBName = DataBaseName,
                AssemblyName = assemblyName.Name,
                Version = newVersion.ToString(),
                DateAdd = GetServerDate()
            }.Add();

            OnAfterUpdate?.Invoke(this, args);
        }

        /// <summary>
        /// The highest version stored for the assembly; null when none is.
        /// </summary>
        public Version GetStoredVersion(string assemblyName)
        {
            var appVersion = new AppVersion { DBName = DataBaseName };
            var query = new TableQuery(appVersion);
            query.Where.Add(new QueryParam(appVersion.Collumns["AssemblyName"], assemblyName));
            return appVersion.FillCollection<AppVersion>(query)
                .Select(c => System.Version.TryParse(c.Version, out var version) ? version : null)
                .Where(c => c != null)
                .OrderByDescending(c => c)
                .FirstOrDefault();
        }

        /// <summary>
        /// An instance of each TableAdapter of the assembly that can be built without arguments and
        /// names a table, in the database of this adapter.
        /// </summary>
        private IEnumerable<TableAdapter> GetTableAdapters()
        {
            Type[] types;
            try
            {
                types = Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            // One adapter per table, the table's own class before those derived from it (a command deriving from a
            // table's class with an empty Create makes no table).
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var type in types.Where(t => typeof(TableAdapter).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null)
                         .OrderBy(Depth))
            {
                TableAdapter table;
                try
                {
                    table = (TableAdapter)Activator.CreateInstance(type);
                }
                catch (Exception)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(table.TableName) || table.TableFields.Count == 0 || !names.Add(table.TableName))
                    continue;
                table.DBName = DataBaseName;
                yield return table;
            }
        }

        private static int Depth(Type type)
        {
            var depth = 0;
            for (var current = type.BaseType; current != null; current = current.BaseType)
                depth++;
            return depth;
        }

        /// <summary>
        /// A new object of this database.
        /// </summary>
        public T CreateObject<T>() where T : DataObject, new()
        {
            return new T { DBName = DataBaseName };
        }

        /// <summary>
        /// Adds the given columns to the table.
        /// </summary>
        public void AlterTable(TableAdapter table, List<TableAdapterField> fields)
        {
            var generator = SqlDialectFactory.Generator;
            foreach (var field in fields)
                Connection.Instance.SqlServerExecute(generator.GetAddColumn(table, field));
        }

        /// <summary>
        /// The row of T with the given key, read from the connected database; an empty T when
        /// there is none.
        /// </summary>
        public static T GetByKey<T>(object key) where T : TableAdapter, new()
        {
            var table = new T();
            if (string.IsNullOrEmpty(table.DBName))
                table.DBName = Connection.Instance.ConnectionParameter.CompanyDb;
            return table.GetByKey(key) ? table : new T();
        }

        /// <summary>
        /// The date and time of the database server.
        /// </summary>
        public static DateTime GetServerDate()
        {
            var sql = Connection.Instance.IsHana ? "SELECT CURRENT_TIMESTAMP FROM DUMMY" : "SELECT GETDATE()";
            return Connection.Instance.SqlExecuteScalar<DateTime>(sql);
        }
    }
}
