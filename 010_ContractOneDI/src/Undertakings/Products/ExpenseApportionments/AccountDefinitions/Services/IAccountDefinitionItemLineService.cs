/*
 * Declares one query: the AccountDefinitionItemLine list for an accDevItemId within a named
 * company database.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services
{
    public interface IAccountDefinitionItemLineService
    {
        List<AccountDefinitionItemLine> GetAccDefItemLines(int accDevItemId, string companyDb);
    }
}
