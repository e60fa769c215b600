// Stand-in for SAP's HANA client bulk copy (Sap.Data.Hana.HanaBulkCopy and its options, mappings and events), which linq2db's SapHana provider loads: inserts the rows one by one.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Sap.Data.Hana
{
    [Flags]
    public enum HanaBulkCopyOptions
    {
        Default = 0,
        KeepIdentity = 1,
        TableLock = 2,
        UseInternalTransaction = 4
    }

    public sealed class HanaBulkCopyColumnMapping
    {
        public HanaBulkCopyColumnMapping() { }

        public HanaBulkCopyColumnMapping(int sourceOrdinal, string destinationColumn)
        {
            SourceOrdinal = sourceOrdinal;
            DestinationColumn = destinationColumn;
        }

        public int SourceOrdinal { get; set; }
        public string DestinationColumn { get; set; }
    }

    public sealed class HanaBulkCopyColumnMappingCollection : List<HanaBulkCopyColumnMapping>
    {
        public new HanaBulkCopyColumnMapping Add(HanaBulkCopyColumnMapping mapping)
        {
            base.Add(mapping);
            return mapping;
        }
    }

    public sealed class HanaRowsCopiedEventArgs : EventArgs
    {
        public HanaRowsCopiedEventArgs(long rowsCopied) => RowsCopied = rowsCopied;

        public long RowsCopied { get; }
        public bool Abort { get; set; }
    }

    public delegate void HanaRowsCopiedEventHandler(object sender, HanaRowsCopiedEventArgs e);

    public sealed class HanaBulkCopy : IDisposable
    {
        private readonly HanaConnection _connection;
        private readonly HanaTransaction _transaction;

        public HanaBulkCopy(HanaConnection connection) : this(connection, HanaBulkCopyOptions.Default, null) { }

        /// <summary>
        /// The options argument is dropped here, so KeepIdentity, TableLock and
        /// UseInternalTransaction change nothing, while the HANA client applies them to the copy.
        /// </summary>
        public HanaBulkCopy(HanaConnection connection, HanaBulkCopyOptions options, HanaTransaction transaction)
        {
            _connection = connection;
            _transaction = transaction;
        }

        /// <summary>
        /// BatchSize is stored but never read: each row goes to the server as its own INSERT, where
        /// the HANA client sends the rows in batches of this size.
        /// </summary>
        public int BatchSize { get; set; }
        public int BulkCopyTimeout { get; set; } = 30;
        public int NotifyAfter { get; set; }
        public string DestinationTableName { get; set; }
        public HanaBulkCopyColumnMappingCollection ColumnMappings { get; } = new HanaBulkCopyColumnMappingCollection();
        public event HanaRowsCopiedEventHandler HanaRowsCopied;

        public void WriteToServer(IDataReader reader)
        {
            var mappings = ColumnMappings.Count > 0
                ? ColumnMappings.ToList()
                : Enumerable.Range(0, reader.FieldCount).Select(i => new HanaBulkCopyColumnMapping(i, reader.GetName(i))).ToList();
            var columns = string.Join(", ", mappings.Select(m => m.DestinationColumn.StartsWith("\"") ? m.DestinationColumn : "\"" + m.DestinationColumn + "\""));
            var markers = string.Join(", ", mappings.Select(m => "?"));
            long rows = 0;
            while (reader.Read())
            {
                using (var cmd = new HanaCommand("INSERT INTO " + DestinationTableName + " (" + columns + ") VALUES (" + markers + ")", _connection, _transaction))
                {
                    cmd.CommandTimeout = BulkCopyTimeout;
                    foreach (var m in mappings) cmd.Parameters.Add(new HanaParameter("p", reader.GetValue(m.SourceOrdinal)));
                    cmd.ExecuteNonQuery();
                }
                rows++;
                if (NotifyAfter > 0 && rows % NotifyAfter == 0 && HanaRowsCopied != null)
                {
                    var e = new HanaRowsCopiedEventArgs(rows);
                    HanaRowsCopied(this, e);
                    if (e.Abort) break;
                }
            }
        }

        public Task WriteToServerAsync(IDataReader reader, CancellationToken cancellationToken)
        {
            WriteToServer(reader);
            return Task.CompletedTask;
        }

        public void Dispose() { }
    }
}
