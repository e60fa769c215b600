/*
 * Holds one block-history entry for a contract as a table-adapter row: the contract id, a reason
 * of up to 400 characters, the block flag and the date of the change. No before-add or
 * before-update handlers are registered, so nothing is validated or stamped automatically and
 * callers must fill every column before saving. The copy constructor chains to the parameterless
 * one and then copies the values through CopyBy.
 */
using Obberel.DI;
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts
{
    public class ContractBlockHist : TableAdapter
    {
        public struct Definition
        {
            public static string TableName = Prefix.DefaultTableName("ContractBlockHist");
        }

        public struct FieldsName
        {
            public static string Id = "Id";
            public static string ContractId = "ContractId";
            public static string Reason = "Reason";
            public static string Block = "Block";
            public static string BlockDate = "BlockDate";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Labels pass through i18n once, when the struct's static fields are initialised, so
            /// they hold the text for the language active at that moment.
            /// </summary>
            public static string Id = "Código".i18n();
            public static string ContractId = "Contrato".i18n();
            public static string Reason = "Motivo".i18n();
            public static string Block = "Bloqueado".i18n();
            public static string BlockDate = "Data Bloqueio/Desbloqueio".i18n();
        }

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private TableAdapterField m_Reason = new TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 400);
        private TableAdapterField m_Block = new TableAdapterField(FieldsName.Block, FieldsDescription.Block, DbType.Boolean);
        /// <summary>
        /// BlockDate is declared with DbType.Date rather than DbType.DateTime, unlike the date
        /// columns of the approval sequence table.
        /// </summary>
        private TableAdapterField m_BlockDate = new TableAdapterField(FieldsName.BlockDate, FieldsDescription.BlockDate, DbType.Date);

        public ContractBlockHist()
            : base(Definition.TableName, false)
        {
        }
        public ContractBlockHist(ContractBlockHist contractBlockHist) : this()
        {
            CopyBy(contractBlockHist);
        }

        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        public int ContractId
        {
            get
            {
                return m_ContractId.GetInt32();
            }
            set
            {
                m_ContractId.Value = value;
            }
        }

        public string Reason
        {
            get { return m_Reason.GetString(); }
            set { m_Reason.Value = value; }
        }

        /// <summary>
        /// The label names a block or unblock date, so one entry records either state change
        /// through this flag.
        /// </summary>
        public bool Block
        {
            get { return m_Block.GetBoolean(); }
            set { m_Block.Value = value; }
        }

        public DateTime BlockDate
        {
            get { return m_BlockDate.GetDateTime(); }
            set { m_BlockDate.Value = value; }
        }
    }
}
