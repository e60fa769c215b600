/*
 * Maps the OACT table onto typed properties: each column is a TableAdapterField, and each property
 * reads it back with GetString, GetDecimal or GetInt32 and writes by assigning Value. The account
 * code is the key, and the table name and company database go to the TableAdapter base
 * constructor. CurrTotal is the only decimal column; BPLId is also an integer column in
 * BusinessPlace, where it is the key.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.ChartOfAccounts
{
    /// <summary>
    /// An account of the chart of accounts (OACT). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class ChartOfAccount : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OACT";
        }

        public struct FieldsName
        {
            public static readonly string AcctCode = "AcctCode";
            public static readonly string AcctName = "AcctName";
            public static readonly string Postable = "Postable";
            public static readonly string LocManTran = "LocManTran";
            public static readonly string CurrTotal = "CurrTotal";
            public static readonly string BPLId = "BPLId";
        }

        public struct Description
        {
            public static readonly string AcctCode = "AcctCode";
            public static readonly string AcctName = "AcctName";
            public static readonly string Postable = "Postable";
            public static readonly string LocManTran = "LocManTran";
            public static readonly string CurrTotal = "CurrTotal";
            public static readonly string BPLId = "BPLId";
        }

        /// <summary>
        /// The flag columns Postable and LocManTran take 1 as their number and are exposed as raw
        /// strings, not converted to an enum as Dimension does with DimActive.
        /// </summary>
        private readonly TableAdapterField m_AcctCode = new TableAdapterField(FieldsName.AcctCode, Description.AcctCode, 15) { IsKey = true };
        private readonly TableAdapterField m_AcctName = new TableAdapterField(FieldsName.AcctName, Description.AcctName, 100);
        private readonly TableAdapterField m_Postable = new TableAdapterField(FieldsName.Postable, Description.Postable, 1);
        private readonly TableAdapterField m_LocManTran = new TableAdapterField(FieldsName.LocManTran, Description.LocManTran, 1);
        private readonly TableAdapterField m_CurrTotal = new TableAdapterField(FieldsName.CurrTotal, Description.CurrTotal, DbType.Decimal);
        private readonly TableAdapterField m_BPLId = new TableAdapterField(FieldsName.BPLId, Description.BPLId, DbType.Int32);

        /// <summary>
        /// Builds against the company database held by Connection.Instance at that moment.
        /// </summary>
        public ChartOfAccount() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public ChartOfAccount(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: Create performs nothing for this adapter.
        /// </summary>
        public override void Create()
        {
        }

        public string AcctCode { get { return m_AcctCode.GetString(); } set { m_AcctCode.Value = value; } }
        public string AcctName { get { return m_AcctName.GetString(); } set { m_AcctName.Value = value; } }
        /// <summary>
        /// Returned as stored, so callers compare the one-character code themselves.
        /// </summary>
        public string Postable { get { return m_Postable.GetString(); } set { m_Postable.Value = value; } }
        public string LocManTran { get { return m_LocManTran.GetString(); } set { m_LocManTran.Value = value; } }
        /// <summary>
        /// Read with GetDecimal to match the DbType.Decimal the field was declared with.
        /// </summary>
        public decimal CurrTotal { get { return m_CurrTotal.GetDecimal(); } set { m_CurrTotal.Value = value; } }
        public int BPLId { get { return m_BPLId.GetInt32(); } set { m_BPLId.Value = value; } }
    }
}
