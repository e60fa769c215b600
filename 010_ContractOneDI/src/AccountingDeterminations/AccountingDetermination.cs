/*
 * Describes a record with two text columns, an expense account and a revenue account, each kept in
 * a TableAdapterField of length 30. The string properties read through GetString and write
 * straight into the field's Value.
 */
using Obberel.DI;

namespace ContractOne.DI.AccountingDeterminations
{
    public class AccountingDetermination : TableAdapter
    {
        #region Fields

        private readonly TableAdapterField m_ExpenseAccount = new(FieldsName.ExpenseAccount, FieldsDescription.ExpenseAccount, 30);
        private readonly TableAdapterField m_RevenueAccount = new(FieldsName.RevenueAccount, FieldsDescription.RevenueAccount, 30);

        #endregion Fields


        #region Structs

        public struct FieldsName
        {
            public static readonly string ExpenseAccount = "ExpenseAccount";
            public static readonly string RevenueAccount = "RevenueAccount";
        }

        /// <summary>
        /// The descriptions are the same strings as the column names, so any label shown for these
        /// fields is the raw column name.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string ExpenseAccount = "ExpenseAccount";
            public static readonly string RevenueAccount = "RevenueAccount";
        }

        #endregion Structs

        #region Public Attributes

        public string ExpenseAccount
        {
            get => m_ExpenseAccount.GetString();
            set => m_ExpenseAccount.Value = value;
        }

        public string RevenueAccount
        {
            get => m_RevenueAccount.GetString();
            set => m_RevenueAccount.Value = value;
        }

        #endregion Public Attributes

        #region Public Methods

        /// <summary>
        /// Create is overridden with an empty body, so this adapter adds no setup of its own.
        /// </summary>
        public override void Create() { }

        #endregion Public Methods
    }
}
