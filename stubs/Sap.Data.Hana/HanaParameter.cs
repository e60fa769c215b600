// Stand-in for SAP's HANA client parameter (Sap.Data.Hana.HanaParameter, HanaDbType) used by the ERP code: handed on to Npgsql as a parameter.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Sap.Data.Hana
{
    /// <summary>HANA's column types, as the callers set them on a parameter.</summary>
    public enum HanaDbType
    {
        AlphaNum = 1, BigInt = 2, Blob = 3, Boolean = 4, Clob = 5, Date = 6, Decimal = 7, Double = 8, Integer = 9, NClob = 10,
        NVarChar = 11, Real = 12, SecondDate = 13, ShortText = 14, SmallDecimal = 15, SmallInt = 16, Text = 17, Time = 18,
        TimeStamp = 19, TinyInt = 20, VarBinary = 21, VarChar = 22, TableType = 23
    }

    public sealed class HanaParameter : DbParameter, ICloneable
    {
        private DbType? _dbType;
        private HanaDbType? _hanaDbType;

        public HanaParameter() { }

        public HanaParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public HanaParameter(string parameterName, HanaDbType dbType)
        {
            ParameterName = parameterName;
            HanaDbType = dbType;
        }

        public HanaParameter(string parameterName, HanaDbType dbType, int size) : this(parameterName, dbType) => Size = size;

        public override DbType DbType
        {
            get => _dbType ?? (_hanaDbType.HasValue ? ToDbType(_hanaDbType.Value) : DbType.String);
            set => _dbType = value;
        }

        public HanaDbType HanaDbType
        {
            get => _hanaDbType ?? HanaDbType.NVarChar;
            set => _hanaDbType = value;
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = string.Empty;
        /// <summary>
        /// Precision and Scale are not overridden here, so they keep DbParameter's base behaviour
        /// of reading 0 and ignoring any value set. SAP's HanaParameter keeps both values.
        /// </summary>
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }

        internal string BareName => (ParameterName ?? string.Empty).TrimStart(':', '@', '?');

        public override void ResetDbType()
        {
            _dbType = null;
            _hanaDbType = null;
        }

        public HanaParameter Clone() => (HanaParameter)MemberwiseClone();

        object ICloneable.Clone() => Clone();

        internal NpgsqlParameter ToNpgsql(string name)
        {
            var p = new NpgsqlParameter { ParameterName = name, Direction = Direction, Value = Value ?? DBNull.Value };
            if (_dbType.HasValue || _hanaDbType.HasValue) p.DbType = DbType;
            // HANA accepts an unsigned or char value for any numeric or text column.
            if (Value is char ch) p.Value = ch.ToString();
            if (Value is uint || Value is ushort || Value is ulong || Value is sbyte) p.Value = Convert.ToInt64(Value);
            // Text goes untyped, so the database converts it to the column's type as HANA does.
            if (Value is string && (DbType == DbType.String || DbType == DbType.AnsiString || DbType == DbType.StringFixedLength
                                    || DbType == DbType.AnsiStringFixedLength))
                p.NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Unknown;
            return p;
        }

        private static DbType ToDbType(HanaDbType type)
        {
            switch (type)
            {
                case HanaDbType.BigInt: return DbType.Int64;
                case HanaDbType.Blob:
                case HanaDbType.VarBinary: return DbType.Binary;
                case HanaDbType.Boolean: return DbType.Boolean;
                case HanaDbType.Date: return DbType.Date;
                case HanaDbType.Decimal:
                case HanaDbType.SmallDecimal: return DbType.Decimal;
                case HanaDbType.Double: return DbType.Double;
                case HanaDbType.Integer: return DbType.Int32;
                case HanaDbType.Real: return DbType.Single;
                case HanaDbType.SecondDate:
                case HanaDbType.TimeStamp: return DbType.DateTime;
                case HanaDbType.SmallInt:
                case HanaDbType.TinyInt: return DbType.Int16;
                case HanaDbType.Time: return DbType.Time;
                default: return DbType.String;
            }
        }
    }
}
