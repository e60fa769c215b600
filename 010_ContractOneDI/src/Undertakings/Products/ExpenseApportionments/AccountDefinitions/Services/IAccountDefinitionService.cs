/*
 * Declares the account definition service. Lookups go by id or by company id plus item code,
 * returning definitions with or without their lines, or as view models. Changes cover add, update
 * and remove, and two Validate overloads check either a whole definition or a single item.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services
{
    public interface IAccountDefinitionService
    {
        AccountDefinition GetById(int id);
        /// <summary>
        /// fillAccBalance defaults to true, so callers that omit it pass true.
        /// </summary>
        AccountDefinition GetAccDefinitionAndLines(int companyId, string itemCode, string companyDb, bool fillAccBalance = true);
        List<AccountDefinition> GetAccDefinitionsBy(int companyId, string itemCode);
        List<AccountDefinition> GetAccDefinitionsAndLines(int companyId, string accDefItemCode);
        List<AccountDefinitionViewModel> GetAccDefinitionViewModels(int companyId, string accDefItemCode);
        void Add(AccountDefinition accountDef);
        void Update(AccountDefinition accountDef);
        void Remove(AccountDefinition accountDef);
        void Validate(AccountDefinition accountDef);
        void Validate(AccountDefinitionItem defItem);
    }
}
