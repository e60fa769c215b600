/*
 * Carries optional filters for the journal-line query in AccountingEntryService. Null dates and
 * empty codes are skipped, and each Str/End pair bounds an inclusive date range.
 */
namespace ContractOne.DI.Accountings
{
    public class AccountingEntryFilters : IAccountingEntryFilters
    {
        #region Public Attributes

        public string Account { get; set; }
        public string CardCode { get; set; }
        public DateTime? DueDateStr { get; set; }
        public DateTime? DueDateEnd { get; set; }
        public DateTime? RefDateStr { get; set; }
        public DateTime? RefDateEnd { get; set; }    

        #endregion Public Attributes
    }
}
