/*
 * Represents one withholding tax row attached to a contract, with each column held in a
 * TableAdapterField behind a typed property. TaxSum is derived: a property change on Rate or
 * TaxBase recomputes it through GetTaxSum. SetWithholdingTax copies a WithholdingTax's code, name,
 * date, percentage, rate and category, then recomputes. Before an add or update, a shared handler
 * rejects rows that lack a contract, a tax code or a category.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.DI.B1.WithholdingTaxes;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ContractOne.DI.Contracts
{
    public class ContractTax : TableAdapter
    {
        public ContractTax()
            : base(Definition.TableName, false)
        {
            // Only these two names are listed, and the handler below reacts to exactly them.
            // EffecDate and PrctBsAmnt also feed the sum, but the handler ignores them, so they
            // take effect through SetWithholdingTax's explicit refresh.
            PropertyChangedNotify = new List<string> { FieldsName.TaxBase, FieldsName.Rate };
            PropertyChanged += ContractTax_PropertyChanged;
            // The same validation runs for both inserts and updates.
            OnBeforeAdd += ContractTax_OnBeforeSave;
            OnBeforeUpdate += ContractTax_OnBeforeSave;
        }

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, System.Data.DbType.Int32);
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }

        private TableAdapterField m_WtCode = new TableAdapterField(FieldsName.WtCode, FieldsDescription.WtCode, 4);
        public string WtCode { get => m_WtCode.GetString(); set => m_WtCode.Value = value; }

        private TableAdapterField m_WtName = new TableAdapterField(FieldsName.WtName, FieldsDescription.WtName, 50);
        /// <summary>
        /// WtName, Rate, EffecDate, PrctBsAmnt and TaxSum have private setters, so code outside
        /// this class changes them through SetWithholdingTax rather than by direct assignment.
        /// </summary>
        public string WtName { get => m_WtName.GetString(); private set => m_WtName.Value = value; }

        private TableAdapterField m_Rate = new TableAdapterField(FieldsName.Rate, FieldsDescription.Rate, System.Data.DbType.Decimal);
        public decimal Rate { get => m_Rate.GetDecimal(); private set => m_Rate.Value = value; }

        private TableAdapterField m_EffecDate = new TableAdapterField(FieldsName.EffecDate, FieldsDescription.EffecDate, System.Data.DbType.DateTime);
        public DateTime EffecDate { get => m_EffecDate.GetDateTime(); private set => m_EffecDate.Value = value; }

        private TableAdapterField m_PrctBsAmnt = new TableAdapterField(FieldsName.PrctBsAmnt, FieldsDescription.PrctBsAmnt, System.Data.DbType.Decimal);
        public decimal PrctBsAmnt { get => m_PrctBsAmnt.GetDecimal(); private set => m_PrctBsAmnt.Value = value; }

        private TableAdapterField m_TaxBase = new TableAdapterField(FieldsName.TaxBase, FieldsDescription.TaxBase, System.Data.DbType.Decimal);
        public decimal TaxBase { get => m_TaxBase.GetDecimal(); set => m_TaxBase.Value = value; }

        private TableAdapterField m_TaxCalcBase = new TableAdapterField(FieldsName.TaxCalcBase, FieldsDescription.TaxCalcBase, System.Data.DbType.Decimal);
        public decimal TaxCalcBase { get => m_TaxCalcBase.GetDecimal(); set => m_TaxCalcBase.Value = value; }

        private TableAdapterField m_TaxSum = new TableAdapterField(FieldsName.TaxSum, FieldsDescription.TaxSum, System.Data.DbType.Decimal);
        public decimal TaxSum { get => m_TaxSum.GetDecimal(); private set => m_TaxSum.Value = value; }

        private TableAdapterField m_Category = new TableAdapterField(FieldsName.Category, FieldsDescription.Category, 1);
        public string Category { get => m_Category.GetString(); set => m_Category.Value = value; }

        private void ContractTax_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name is compared against FieldsName strings, so those strings must match the
            // property names the notification reports.
            if (e.PropertyName == FieldsName.Rate || e.PropertyName == FieldsName.TaxBase)
            {
                RefreshTaxSum();
            }
        }

        private void RefreshTaxSum()
        {
            TaxSum = GetTaxSum(EffecDate, TaxBase, PrctBsAmnt, Rate);
        }

        /// <summary>
        /// Returns zero when EffecDate is after today, and otherwise TaxBase scaled by two
        /// percentages. For example, TaxBase 1000, PrctBsAmnt 50 and Rate 10 give 1000 × 0.5 × 0.1
        /// = 50. Because the method is static, other code in the assembly can compute a sum without
        /// an instance.
        /// </summary>
        internal static decimal GetTaxSum(DateTime pEffecDate, decimal pTaxBase, decimal pPrctBsAmnt, decimal pRate)
        {
            decimal vValue = pEffecDate > DateTime.Today ? decimal.Zero : pTaxBase * (pPrctBsAmnt / 100) * (pRate / 100);
            return vValue;
        }

        private void ContractTax_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            // A ContractId of 0, the int default, counts as no contract. Each failed check throws
            // a plain Exception.
            if (ContractId.Equals(0))
                throw new Exception(("Contrato é obrigatório no imposto.").i18n());
            if (string.IsNullOrEmpty(WtCode))
                throw new Exception("O Código do imposto é obrigatório.".i18n());

            if (string.IsNullOrEmpty(Category))
                throw new Exception("Categoria do imposto não informada.");
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ContractTax));
        }

        /// <summary>
        /// These column names are used both to build fields and to match PropertyChanged names.
        /// TaxBase is a literal with the same value nameof would give.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string ContractId = nameof(ContractId);
            public static readonly string WtCode = nameof(WtCode);
            public static readonly string WtName = nameof(WtName);
            public static readonly string Rate = nameof(Rate);
            public static readonly string EffecDate = nameof(EffecDate);
            public static readonly string PrctBsAmnt = nameof(PrctBsAmnt);
            public static readonly string TaxBase = "TaxBase";
            public static readonly string TaxCalcBase = nameof(TaxCalcBase);
            public static readonly string TaxSum = nameof(TaxSum);
            public static readonly string Category = nameof(Category);

        }

        /// <summary>
        /// The labels are translated through i18n once, when the struct's static fields are
        /// initialized.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string WtCode = "Código do Imposto".i18n();
            public static readonly string WtName = "Nome do Imposto".i18n();
            public static readonly string Rate = "Taxa".i18n();
            public static readonly string EffecDate = "Efetivo desde".i18n();
            public static readonly string PrctBsAmnt = "% do Valor Base".i18n();
            public static readonly string TaxBase = "Total Tributável".i18n();
            public static readonly string TaxCalcBase = "Base de Cálculo".i18n();
            public static readonly string TaxSum = "Total do Imposto".i18n();
            public static readonly string Category = "Categoria".i18n();
        }

        public void SetWithholdingTax(WithholdingTax pTax)
        {
            WtCode = pTax.WTCode;
            WtName = pTax.WTName;
            EffecDate = pTax.EffecDate;
            PrctBsAmnt = pTax.PrctBsAmnt;
            Rate = pTax.Rate;
            Category = pTax.Category;
            // This call is needed because EffecDate and PrctBsAmnt are not watched by the
            // property-change handler. Calling it last ensures all inputs are set first, and the
            // sum uses the row's current TaxBase.
            RefreshTaxSum();
        }

        /// <summary>
        /// Chaining to this() registers the notification list and event handlers before CopyBy
        /// fills the new row from pContractTax.
        /// </summary>
        public ContractTax(ContractTax pContractTax) : this()
        {
            CopyBy(pContractTax);
        }

    }
}
