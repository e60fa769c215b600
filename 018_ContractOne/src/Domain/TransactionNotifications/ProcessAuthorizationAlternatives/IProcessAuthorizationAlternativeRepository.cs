/*
 * Returns the ProcessAuthorizationAlternative items for one parameter object as an IEnumerable,
 * which offers no count or indexer.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.TransactionNotifications.ProcessAuthorizationAlternatives
{
    public interface IProcessAuthorizationAlternativeRepository
    {
        IEnumerable<ProcessAuthorizationAlternative> GetProcessAuthorizations(IProcessAuthorizationAlternativeParam procAuthorizationAlternativeParam);
    }
}
