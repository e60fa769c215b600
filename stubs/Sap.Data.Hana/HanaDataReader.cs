// Stand-in for SAP's HANA client data reader (Sap.Data.Hana.HanaDataReader) used by the ERP code: reads PostgreSQL rows through Npgsql.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Sap.Data.Hana
{
    public sealed class HanaDataReader : DbDataReader
    {
        private readonly NpgsqlDataReader _inner;
        private readonly NpgsqlCommand _command;

        internal HanaDataReader(NpgsqlDataReader inner, NpgsqlCommand command)
        {
            _inner = inner;
            _command = command;
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => _inner.Depth;
        public override int FieldCount => _inner.FieldCount;
        public override bool HasRows => _inner.HasRows;
        public override bool IsClosed => _inner.IsClosed;
        public override int RecordsAffected => _inner.RecordsAffected;

        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(_inner.GetValue(ordinal));
        public override byte GetByte(int ordinal) => _inner.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => _inner.GetString(ordinal)[0];
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => _inner.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => _inner.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(_inner.GetValue(ordinal));
        public override double GetDouble(int ordinal) => Convert.ToDouble(_inner.GetValue(ordinal));
        public override Type GetFieldType(int ordinal) => _inner.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => Convert.ToSingle(_inner.GetValue(ordinal));
        public override Guid GetGuid(int ordinal) => _inner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => Convert.ToInt16(_inner.GetValue(ordinal));
        public override int GetInt32(int ordinal) => Convert.ToInt32(_inner.GetValue(ordinal));
        public override long GetInt64(int ordinal) => Convert.ToInt64(_inner.GetValue(ordinal));
        public override string GetName(int ordinal) => _inner.GetName(ordinal);
        public override int GetOrdinal(string name) => _inner.GetOrdinal(name);
        public override string GetString(int ordinal) => Convert.ToString(_inner.GetValue(ordinal));
        public override object GetValue(int ordinal) => _inner.GetValue(ordinal);
        public override int GetValues(object[] values) => _inner.GetValues(values);
        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);
        public override DataTable GetSchemaTable() => _inner.GetSchemaTable();
        public override bool NextResult() => _inner.NextResult();
        public override bool Read() => _inner.Read();
        public override IEnumerator GetEnumerator() => new DbEnumerator(this, closeReader: false);

        public override void Close()
        {
            _inner.Close();
            _command.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }
}
