// Stand-in for SAP's HANA client transaction (Sap.Data.Hana.HanaTransaction) used by the ERP code: a PostgreSQL transaction through Npgsql.
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using Npgsql;

namespace Sap.Data.Hana
{
    public sealed class HanaTransaction : DbTransaction
    {
        private readonly HanaConnection _connection;
        internal NpgsqlTransaction Inner { get; }

        internal HanaTransaction(HanaConnection connection, NpgsqlTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        public new HanaConnection Connection => _connection;
        protected override DbConnection DbConnection => _connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public override void Commit()
        {
            Inner.Commit();
            Ended();
        }

        public override void Rollback()
        {
            Inner.Rollback();
            Ended();
        }

        private void Ended()
        {
            if (_connection.Transaction == this) _connection.Transaction = null;
        }

        // The asynchronous form linq2db looks up (as on the connection); it answers synchronously.
        public ValueTask DisposeAsync()
        {
            Dispose();
            return default;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
                Ended();
            }
            base.Dispose(disposing);
        }
    }
}
