/*
 * Maps one row of the table named in Definition, made of an Id and two integer code columns, onto
 * int properties. Each property reads and writes its own TableAdapterField, so those field objects
 * hold the row's values.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.Common;

namespace ContractOne.DI.ContractOneWs.AlertMessage
{
    public class ReadAlertCodes : TableAdapter
    {
        /// <summary>
        /// Only Id is built with the extra constructor arguments; the other two columns use the
        /// three-argument form.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_AlertCode = new TableAdapterField(FieldsName.AlertCode, FieldsDescription.AlertCode, DbType.Int32);
        private readonly TableAdapterField m_ReaderUserCode = new TableAdapterField(FieldsName.ReaderUserCode, FieldsDescription.ReaderUserCode, DbType.Int32);

        public struct Definition
        {
            /// <summary>
            /// Read each time an instance is constructed. Unlike the name constants it is not
            /// readonly, so whatever value it holds at that moment is what reaches the base.
            /// </summary>
            public static string TableName = Prefix.DefaultTableName("ReadAlertCodes");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string AlertCode = "AlertCode";
            public static readonly string ReaderUserCode = "ReaderUserCode";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string AlertCode = "AlertCode";
            public static readonly string ReaderUserCode = "ReaderUserCode";
        }

        /// <summary>
        /// The table name goes to the base constructor, so every instance targets the same table.
        /// </summary>
        public ReadAlertCodes() : base(Definition.TableName, false)
        {

        }

        public int Id
        {
            // Reads convert through GetInt32, so the int returned for a value that was never set
            // is decided by TableAdapterField, not by this class.
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int AlertCode
        {
            get { return m_AlertCode.GetInt32(); }
            set { m_AlertCode.Value = value; }
        }

        public int ReaderUserCode
        {
            get { return m_ReaderUserCode.GetInt32(); }
            set { m_ReaderUserCode.Value = value; }
        }
    }
}
