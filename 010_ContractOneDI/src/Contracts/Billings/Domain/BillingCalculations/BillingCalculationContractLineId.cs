/*
 * Holds one row that pairs a document id and a contract line id with an item code, an item name
 * and a decimal total. Each property reads and writes its own TableAdapterField, so the values
 * live in those field objects and not in plain backing variables.
 */
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations
{
    public class BillingCalculationContractLineId : TableAdapter
    {
        /// <summary>
        /// Column names come from nameof, so renaming a property also renames the column it binds
        /// to. The captions are literal strings passed in as they are.
        /// </summary>
        private readonly TableAdapterField m_DocId = new TableAdapterField(nameof(DocId), "Código", DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(nameof(ContractLineId), "Linha do Contrato", DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(nameof(ItemCode), "Nº do Item", DbType.String);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(nameof(ItemName), "Descrição", DbType.String);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(nameof(DocTotal), "Total", DbType.Decimal);

        /// <summary>
        /// Create is overridden with an empty body. Every field is already built by the
        /// initializers above.
        /// </summary>
        public override void Create() { }

        public int DocId { get => m_DocId.GetInt32(); set => m_DocId.Value = value; }
        public int ContractLineId { get => m_ContractLineId.GetInt32(); set => m_ContractLineId.Value = value; }
        public string ItemCode { get => m_ItemCode.GetString(); set => m_ItemCode.Value = value; }
        public string ItemName { get => m_ItemName.GetString(); set => m_ItemName.Value = value; }
        public Decimal DocTotal { get => m_DocTotal.GetDecimal(); set => m_DocTotal.Value = value; }
    }
}
