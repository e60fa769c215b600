/*
 * Accounting entry operations: list entries for a distribution event by filters, create one tied
 * to a measurement id returning an int, and cancel by transaction id, optionally without starting
 * a transaction.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Accountings;

public interface IAccountingEntryService
{
    List<AccountingEntryMap> GetAccountingEntryForDistributionEvent(IAccountingEntryFilters filters);

    int CreateAccountingEntry(IAccountingEntry accountingEntry, int measurementId);

    void CancelAccountingEntry(int transId, bool startTransaction = true);
}
