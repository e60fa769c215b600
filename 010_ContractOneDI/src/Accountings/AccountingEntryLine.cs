/*
 * Holds one journal entry line as input to AccountingEntryService.CreateAccountingEntry. That
 * method reads LineNum, BranchCode, Nature, Value, Currency, the account codes and the dimension
 * codes from it.
 */
using ContractOne.DI.Accountings;

namespace ContractOne.DI.Accountings
{
    public class AccountingEntryLine: IAccountingEntryLine
    {
        #region Public Attributes

        public int LineNum { get; set; }
        public TypeNatureEnum Nature { get; set; }
        public int BranchCode { get; set; }

        public string Account { get; set; }
        public string ShortName { get; set; }
        /// <summary>
        /// Value carries no sign; Nature decides the side. A Debit line with Value 100 posts 100
        /// debit and 0 credit, and a None line posts 0 on both sides.
        /// </summary>
        public decimal Value { get; set; }

        public String LineMemo { get; set; }
        public String ProjectCode { get; set; }
        public String CostingCode { get; set; }
        public String CostingCode2 { get; set; }
        public String CostingCode3 { get; set; }
        public String CostingCode4 { get; set; }
        public String CostingCode5 { get; set; }

        public string Currency { get; set; }

        #endregion Public Attributes

        #region Public Methods

        public bool IsNatureCredit() => Nature == TypeNatureEnum.Credit;

        public bool IsNatureDebit() => Nature == TypeNatureEnum.Debit;

        #endregion Public Methods
    }
}
