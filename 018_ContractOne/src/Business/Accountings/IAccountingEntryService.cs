/*
 * Declares entry operations: reading entries mapped for distribution events, creating an entry and
 * getting back an integer id, and cancelling an entry by transId.
 */
using System.Collections.Generic;

namespace ContractOne.Business.Accountings
{
    public interface IAccountingEntryService
    {
        List<AccountingEntryMap> GetAccountingEntryForDistributionEvent(IAccountingEntryFilters filters);
        int CreateAccountingEntry(IAccountingEntry accountingEntry);
        /// <summary>
        /// startTransaction defaults to true, so callers pass false only to opt out.
        /// </summary>
        void CancelAccountingEntry(int transId, bool startTransaction = true);
    }
}
