/*
 * Table adapter for a transaction control record keyed by an integer Id. Each record pairs an
 * object type string with a one-letter transaction type and a process flag. GetTransactionType
 * turns a TransactionTypeEnum into the letter stored in the TransactionType column.
 * SboTransactionControlService uses that letter both to query records and to build its error
 * messages.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Sbo.SboTransactionControls
{
    public class SboTransactionControl : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The table name comes from Prefix.DefaultTableName instead of a literal, unlike the
            /// fixed table names of the other adapters here.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("SboTransactionControl");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ObjType = "ObjType";
            public static readonly string TransactionType = "TransactionType";
            public static readonly string ProcessByDi = "ProcessByDi";

        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string ObjType = "ObjType";
            public static readonly string TransactionType = "Tipo de Transação";
            public static readonly string ProcessByDi = "Processo via DI";
        }

        /// <summary>
        /// Id alone takes the extra arguments 11, 0, true, true; the other fields take either a
        /// text length or only a DbType.
        /// </summary>
        readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_ObjType = new(FieldsName.ObjType, FieldsDescription.ObjType, 30);
        /// <summary>
        /// A length of 1 holds the single letters produced by GetTransactionType.
        /// </summary>
        readonly TableAdapterField m_TransactionType = new(FieldsName.TransactionType, FieldsDescription.TransactionType, 1);
        readonly TableAdapterField m_ProcessByDi = new(FieldsName.ProcessByDi, FieldsDescription.ProcessByDi, DbType.Boolean);

        public SboTransactionControl() : base(Definition.TableName) { }

        /// <summary>
        /// Runs the parameterless constructor first, then copies field values from the given
        /// instance through the base CopyBy.
        /// </summary>
        public SboTransactionControl(SboTransactionControl sboTransactionValidator) : this()
        {
            base.CopyBy<SboTransactionControl>(sboTransactionValidator);
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public string ObjType
        {
            get => m_ObjType.GetString();
            set => m_ObjType.Value = value;
        }

        public string TransactionType
        {
            get => m_TransactionType.GetString();
            set => m_TransactionType.Value = value;
        }

        public int ProcessByDi
        {
            get => m_ProcessByDi.GetInt32();
            set => m_ProcessByDi.Value = value;
        }

        /// <summary>
        /// Example: TransactionTypeEnum.Close yields "L", not "C", because "C" is already used for
        /// Cancel. Any enum value without a case here throws ArgumentException.
        /// </summary>
        public static string GetTransactionType(TransactionTypeEnum transactionType)
        {
            switch (transactionType)
            {
                case TransactionTypeEnum.Add: return "A";
                case TransactionTypeEnum.Update: return "U";
                case TransactionTypeEnum.Delete: return "D";
                case TransactionTypeEnum.Cancel: return "C";
                case TransactionTypeEnum.Close: return "L";
                default: throw new ArgumentException("Tipo inválido");
            }
        }
    }
}
