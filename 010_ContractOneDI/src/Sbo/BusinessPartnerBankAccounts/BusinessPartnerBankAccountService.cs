/*
 * Builds a TableQuery over the bank account table of one company database, filtered so that
 * CardCode equals the given partner code. The query is returned without being run, and callers
 * execute or extend it.
 */
using Obberel.DI;

namespace ContractOne.DI.Sbo.BusinessPartnerBankAccounts
{
    public class BusinessPartnerBankAccountService : IBusinessPartnerBankAccountService
    {
        public TableQuery GetTableQueryBusinessPartnerBankAccount(string companyDb, string cardCode)
        {
            var businessPartnerBankAccount = new BusinessPartnerBankAccount(companyDb);
            var tableQueryBusinessPartnerBankAccount = new TableQuery(businessPartnerBankAccount);
            tableQueryBusinessPartnerBankAccount.Where.Add(new QueryParam(businessPartnerBankAccount.Collumns[BusinessPartnerBankAccount.FieldsName.CardCode], cardCode));
            return tableQueryBusinessPartnerBankAccount;
        }
    }
}
