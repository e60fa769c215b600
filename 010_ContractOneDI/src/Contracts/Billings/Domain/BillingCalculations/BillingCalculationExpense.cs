/*
 * Describes one expense row that ties a contract, a contract line and an expense period line to a
 * quantity, a unit price, a total, a period range and a billing date. As in the sibling row types,
 * each property reads and writes a TableAdapterField, and that field's column name and caption
 * come from the nested FieldsName and FieldsDescription structs.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations
{
    public class BillingCalculationExpense : TableAdapter
    {
        #region Fields

        private readonly TableAdapterField m_ProductExpensePeriodLineId = new TableAdapterField(FieldsName.ProductExpensePeriodLineId, FieldsDescription.ProductExpensePeriodLineId, DbType.Int32);
        private readonly TableAdapterField m_ProductExpensePeriodId = new TableAdapterField(FieldsName.ProductExpensePeriodId, FieldsDescription.ProductExpensePeriodId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        /// <summary>
        /// Quantity passes 18 and 2 after its DbType, while PriceUnit and DocTotal pass no numbers,
        /// so these decimal columns are not declared alike.
        /// </summary>
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_ProductExpenseId = new TableAdapterField(FieldsName.ProductExpenseId, FieldsDescription.ProductExpenseId, DbType.Int32);
        private readonly TableAdapterField m_PeriodInitial = new TableAdapterField(FieldsName.PeriodInitial, FieldsDescription.PeriodInitial, DbType.DateTime);
        private readonly TableAdapterField m_PeriodFinal = new TableAdapterField(FieldsName.PeriodFinal, FieldsDescription.PeriodFinal, DbType.DateTime);
        /// <summary>
        /// Period is a text column built with the integer overload, passing 30 in place of a
        /// DbType. PeriodInitial and PeriodFinal, by contrast, are DateTime columns.
        /// </summary>
        private readonly TableAdapterField m_Period = new TableAdapterField(FieldsName.Period, FieldsDescription.Period, 30);
        private readonly TableAdapterField m_DateBilling = new TableAdapterField(FieldsName.DateBilling, FieldsDescription.DateBilling, DbType.DateTime);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);

        #endregion

        /// <summary>
        /// Create is an empty override. The fields above need no further set-up step here.
        /// </summary>
        public override void Create() { }

        #region Properties 

        public Int32 ProductExpensePeriodLineId { get => m_ProductExpensePeriodLineId.GetInt32(); set => m_ProductExpensePeriodLineId.Value = value; }
        public Int32 ProductExpensePeriodId { get => m_ProductExpensePeriodId.GetInt32(); set => m_ProductExpensePeriodId.Value = value; }
        public Int32 ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        public Decimal Quantity { get => m_Quantity.GetDecimal(); set => m_Quantity.Value = value; }
        public Int32 ProductExpenseId { get => m_ProductExpenseId.GetInt32(); set => m_ProductExpenseId.Value = value; }
        public DateTime PeriodInitial { get => m_PeriodInitial.GetDateTime(); set => m_PeriodInitial.Value = value; }
        public DateTime PeriodFinal { get => m_PeriodFinal.GetDateTime(); set => m_PeriodFinal.Value = value; }
        /// <summary>
        /// Period and DateBilling have private setters, and nothing in this class calls them.
        /// Outside code can read these two values through the properties but cannot assign them
        /// there.
        /// </summary>
        public String Period { get => m_Period.GetString(); private set => m_Period.Value = value; }
        public DateTime DateBilling { get => m_DateBilling.GetDateTime(); private set => m_DateBilling.Value = value; }
        public Int32 ContractLineId { get => m_ContractLineId.GetInt32(); set => m_ContractLineId.Value = value; }
        public Decimal PriceUnit { get => m_PriceUnit.GetDecimal(); set => m_PriceUnit.Value = value; }
        public Decimal DocTotal { get => m_DocTotal.GetDecimal(); set => m_DocTotal.Value = value; }

        #endregion

        /// <summary>
        /// Each name matches its property name exactly. Renaming a property without updating its
        /// entry here leaves the column and the property with different names.
        /// </summary>
        public struct FieldsName
        {
            public static readonly String ProductExpensePeriodLineId = "ProductExpensePeriodLineId";
            public static readonly String ProductExpensePeriodId = "ProductExpensePeriodId";
            public static readonly String ContractId = "ContractId";
            public static readonly String Quantity = "Quantity";
            public static readonly String ProductExpenseId = "ProductExpenseId";
            public static readonly String PeriodInitial = "PeriodInitial";
            public static readonly String PeriodFinal = "PeriodFinal";
            public static readonly String Period = "Period";
            public static readonly String DateBilling = "DateBilling";
            public static readonly String ContractLineId = "ContractLineId";
            public static readonly String PriceUnit = "PriceUnit";
            public static readonly String DocTotal = "DocTotal";
        }

        /// <summary>
        /// The i18n() calls run once, when this struct is first initialised. Every expense row
        /// created afterwards shares the resulting caption strings.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly String ProductExpensePeriodLineId = "Cd. Linha Per.".i18n();
            public static readonly String ProductExpensePeriodId = "Código Período".i18n();
            public static readonly String ContractId = "Contrato".i18n();
            public static readonly String Quantity = "Qtd.".i18n();
            public static readonly String ProductExpenseId = "Código Despesa".i18n();
            public static readonly String PeriodInitial = "Período Inicial".i18n();
            public static readonly String PeriodFinal = "Período Final".i18n();
            public static readonly String Period = "Período".i18n();
            public static readonly String DateBilling = "Data Faturamento".i18n();
            public static readonly String ContractLineId = "Linha do Contrato".i18n();
            public static readonly String PriceUnit = "Preço".i18n();
            public static readonly String DocTotal = "Total".i18n();
        }
    }
}
