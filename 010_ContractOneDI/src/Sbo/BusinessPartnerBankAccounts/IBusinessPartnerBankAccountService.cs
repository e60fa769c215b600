/*
 * Declares a TableQuery for a business partner's bank accounts, keyed by company database and card
 * code.
 */
using Obberel.DI;

namespace ContractOne.DI.Sbo.BusinessPartnerBankAccounts
{
    public interface IBusinessPartnerBankAccountService
    {
        TableQuery GetTableQueryBusinessPartnerBankAccount(string companyDb, string cardCode);
    }
}
