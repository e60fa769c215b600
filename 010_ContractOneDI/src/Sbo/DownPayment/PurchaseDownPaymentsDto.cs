/*
 * Adapter over the DPO1 table that exposes DocEntry as an int and AcctCode as a string. The
 * constructor binds the table name in the base, and Create is empty. The two properties read and
 * write their private TableAdapterFields. The descriptions repeat the column names rather than
 * giving readable labels.
 */
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Sbo.DownPayment
{
    public class PurchaseDownPaymentsDto : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "DPO1";
        }

        public struct FieldsName
        {
            public static readonly string DocEntry = "DocEntry";
            public static readonly string AcctCode = "AcctCode";
        }

        public struct FieldsDescription
        {
            public static readonly string DocEntry = "DocEntry";
            public static readonly string AcctCode = "AcctCode";
        }

        /// <summary>
        /// Declared with DbType.Int32, so DocEntry is read through GetInt32. AcctCode instead takes
        /// 15 as its third argument and is read as a string.
        /// </summary>
        private TableAdapterField m_DocEntry = new TableAdapterField(
            FieldsName.DocEntry,
            FieldsDescription.DocEntry,
            DbType.Int32);

        private TableAdapterField m_AcctCode = new TableAdapterField(
            FieldsName.AcctCode,
            FieldsDescription.AcctCode,
            15);

        public PurchaseDownPaymentsDto() : base(Definition.TableName)
        { }

        public override void Create()
        { }

        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }

        public string AcctCode
        {
            get { return m_AcctCode.GetString(); }
            set { m_AcctCode.Value = value; }
        }
    }
}
