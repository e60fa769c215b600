/*
 * Extends the base distribution value with four text columns, each held in its own
 * TableAdapterField built from a column name, null and a size of 50 for codes or 200 for names.
 * Each property reads its field through GetString and writes straight to Value, so the field
 * objects hold the state rather than separate backing strings.
 */
using System.Data;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues
{
    /// <summary>
    /// A distribution value of an additive line as the readjustment grid shows it: the value with
    /// the item of its line and the code and name of its undertaking, which the query brings under
    /// the aliases in FieldsName.
    /// </summary>
    public class AdditiveLineDistributionValueViewModel : AdditiveLineDistributionValue
    {
        /// <summary>
        /// The item columns are named after ContractAdditiveLine.FieldsName, not after this class's
        /// FieldsName, which declares no item aliases.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(ContractAdditiveLine.FieldsName.ItemCode, null, 50);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(ContractAdditiveLine.FieldsName.ItemName, null, 200);
        /// <summary>
        /// The undertaking columns use the two aliases declared below, so changing either alias
        /// string changes the column this field is bound to.
        /// </summary>
        private readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, null, 50);
        private readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, null, 200);

        /// <summary>
        /// The new modifier hides the base FieldsName. Base names are repeated here by value, so
        /// any base name left out of this list is reachable only through
        /// AdditiveLineDistributionValue.FieldsName.
        /// </summary>
        public new struct FieldsName
        {
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
            /// <summary>
            /// Each of these copies the base value when the struct is initialised, so they always
            /// equal the base names rather than defining new columns.
            /// </summary>
            public static readonly string DistributionReleaseTypeId = AdditiveLineDistributionValue.FieldsName.DistributionReleaseTypeId;
            public static readonly string AddToIrrfBase = AdditiveLineDistributionValue.FieldsName.AddToIrrfBase;
            public static readonly string SpreadsheetBase = AdditiveLineDistributionValue.FieldsName.SpreadsheetBase;
            public static readonly string ReferenceValue = AdditiveLineDistributionValue.FieldsName.ReferenceValue;
            public static readonly string AccountBalance = AdditiveLineDistributionValue.FieldsName.AccountBalance;
            public static readonly string FinancialReport = AdditiveLineDistributionValue.FieldsName.FinancialReport;
            public static readonly string FinancialReportCategory = AdditiveLineDistributionValue.FieldsName.FinancialReportCategory;
            public static readonly string CalculationTypeId = AdditiveLineDistributionValue.FieldsName.CalculationTypeId;
            public static readonly string SuggestedPercentage = AdditiveLineDistributionValue.FieldsName.SuggestedPercentage;
            public static readonly string SuggestedReadJustment = AdditiveLineDistributionValue.FieldsName.SuggestedReadJustment;
            public static readonly string PercentageApplied = AdditiveLineDistributionValue.FieldsName.PercentageApplied;
            public static readonly string ReadJustmentApplied = AdditiveLineDistributionValue.FieldsName.ReadJustmentApplied;
            public static readonly string ReadJustmentValue = AdditiveLineDistributionValue.FieldsName.ReadJustmentValue;
        }

        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set => m_ItemCode.Value = value;
        }

        public string ItemName
        {
            get => m_ItemName.GetString();
            set => m_ItemName.Value = value;
        }

        /// <summary>
        /// Reads go through GetString on the field, while writes assign the given string to Value
        /// unchanged.
        /// </summary>
        public string UndertakingCode
        {
            get => m_UndertakingCode.GetString();
            set => m_UndertakingCode.Value = value;
        }

        public string UndertakingName
        {
            get => m_UndertakingName.GetString();
            set => m_UndertakingName.Value = value;
        }
    }
}
