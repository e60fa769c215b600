/*
 * Maps the user table that lists the warehouses counted as asset stock. The table holds an integer
 * Id plus a warehouse code and name, with localized labels. SearchPatrimony.GetBy reads its
 * WhsCode column to limit the second half of its query to these warehouses, and
 * StockPatrimonyService lists its rows through a repository.
 */
using Obberel.DI;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.Patrimony
{
    public class StockPatrimony : TableAdapter
    {
        public StockPatrimony() : base(Definiton.TableName, true)
        {
        }

        /// <summary>
        /// this() runs first so the table name and fields are set up before CopyBy copies values
        /// from the other instance.
        /// </summary>
        public StockPatrimony(StockPatrimony stockPatrimony) : this()
        {
            CopyBy(stockPatrimony);
        }

        /// <summary>
        /// Id is an Int32 field of size 11 with default 0. The getter reads it back with GetInt32.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11,
            0, true, true);

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        private TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 100);

        public string WhsCode
        {
            get { return m_WhsCode.GetString(); }
            set { m_WhsCode.Value = value; }
        }

        private TableAdapterField m_WhsName = new TableAdapterField(FieldsName.WhsName, FieldsDescription.WhsName, 200);

        public string WhsName
        {
            get { return m_WhsName.GetString(); }
            set { m_WhsName.Value = value; }
        }

        public struct Definiton
        {
            /// <summary>
            /// Derived from the class name through Prefix.DefaultTableName, so renaming the class
            /// changes the table name.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(StockPatrimony));
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string WhsName = "WhsName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Id");
            public static readonly string WhsCode = LanguageExtension.i18n("Cód. do Depósito");
            public static readonly string WhsName = LanguageExtension.i18n("Nome do Depósito");
        }
    }
}
