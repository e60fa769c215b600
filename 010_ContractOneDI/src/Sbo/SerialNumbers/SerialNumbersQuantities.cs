/*
 * Table adapter mapping a serial number quantity row onto typed properties: an item code, a system
 * number, a warehouse code, three decimal quantities and an AbsEntry. Each property reads and
 * writes its own TableAdapterField. Instances can be created empty, bound to a company database
 * through the base constructor, or as a copy of another instance.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Sbo.SerialNumbers
{
    public class SerialNumbersQuantities : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OSRQ";
        }
        
        public struct FieldsName
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string SysNumber = "SysNumber";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string Quantity = "Quantity";
            public static readonly string CommitQty= "CommitQty";
            public static readonly string CountQty = "CountQty";
            public static readonly string AbsEntry = "AbsEntry";
        }

        public struct FieldsDescription
        {
            public static readonly string ItemCode = "Código do item";
            public static readonly string SysNumber = "Nº do sistema";
            public static readonly string WhsCode = "Depósito";
            public static readonly string Quantity = "Quantidade";
            public static readonly string CommitQty = "Quantidade reservada";
            public static readonly string CountQty = "Quantidade contada";
            public static readonly string AbsEntry = "AbsEntry";
        }

        public override void Create() { }

        readonly TableAdapterField m_ItemCode = new(FieldsName.ItemCode, FieldsDescription.ItemCode, 100);
        readonly TableAdapterField m_SysNumber = new(FieldsName.SysNumber, FieldsDescription.SysNumber, DbType.Int32);
        /// <summary>
        /// The warehouse code field is declared with length 8, much shorter than the 100 used for
        /// ItemCode.
        /// </summary>
        readonly TableAdapterField m_WhsCode = new(FieldsName.WhsCode, FieldsDescription.WhsCode, 8);
        /// <summary>
        /// Quantity, CommitQty and CountQty are all DbType.Decimal fields, exposed as decimal
        /// properties through GetDecimal.
        /// </summary>
        readonly TableAdapterField m_Quantity = new(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        readonly TableAdapterField m_CommitQty = new(FieldsName.CommitQty, FieldsDescription.CommitQty, DbType.Decimal);
        readonly TableAdapterField m_CountQty = new(FieldsName.CountQty, FieldsDescription.CountQty, DbType.Decimal);
        /// <summary>
        /// AbsEntry takes 11, 0, true, false, the same extra arguments as SboTransactionControl's
        /// Id except for the last flag.
        /// </summary>
        readonly TableAdapterField m_AbsEntry = new(FieldsName.AbsEntry, FieldsDescription.AbsEntry, DbType.Int32, 11, 0, true, false);

        public SerialNumbersQuantities() : base(Definition.TableName) { }

        /// <summary>
        /// Unlike the other adapters here, which set DBName after the parameterless constructor,
        /// this passes both the company database and the table name straight to the base
        /// constructor.
        /// </summary>
        public SerialNumbersQuantities(string companyDb) : base(companyDb, Definition.TableName) { }

        /// <summary>
        /// Runs the parameterless constructor first so the table name is set, then copies field
        /// values from the given instance through CopyBy.
        /// </summary>
        public SerialNumbersQuantities(SerialNumbersQuantities pSerialNumbersQuantities) : this()
        {
            base.CopyBy<SerialNumbersQuantities>(pSerialNumbersQuantities);
        }

        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set => m_ItemCode.Value = value;
        }

        public int SysNumber
        {
            get => m_SysNumber.GetInt32();
            set => m_SysNumber.Value = value;
        }

        public string WhsCode
        {
            get => m_WhsCode.GetString();
            set => m_WhsCode.Value = value;
        }

        public decimal Quantity
        {
            get => m_Quantity.GetDecimal();
            set => m_Quantity.Value = value;
        }

        public decimal CommitQty
        {
            get => m_CommitQty.GetDecimal();
            set => m_CommitQty.Value = value;
        }

        public decimal CountQty
        {
            get => m_CountQty.GetDecimal();
            set => m_CountQty.Value = value;
        }

        public int AbsEntry
        {
            get => m_AbsEntry.GetInt32();
            set => m_AbsEntry.Value = value;
        }
    }
}
