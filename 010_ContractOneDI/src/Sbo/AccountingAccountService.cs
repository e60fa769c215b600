/*
 * Builds, but does not run, chart-of-accounts queries that keep only postable accounts (Postable
 * equal to "Y"), with an optional filter by branch; the caller executes the returned TableQuery.
 */
using ContractOne.DI.Sbo.Interfaces;
using Obberel.DI;
using Obberel.DI.B1.ChartOfAccounts;
using SAPbobsCOM;

namespace ContractOne.DI.Sbo
{
    public class AccountingAccountService : IAccountingAccountService
    {
        public TableQuery GetAcitiveAccount(string companyDb)
        {
            var contract = new ChartOfAccount(companyDb);
            var query = new TableQuery(contract, false);

            query.Where.Add(new QueryParam(contract.Collumns[ChartOfAccount.FieldsName.Postable], eCondition.Equal, "Y"));

            return query;
        }

        public TableQuery GetAcitiveAccount(string companyDb, int bplId)
        {
            var contract = new ChartOfAccount(companyDb);
            var query = new TableQuery(contract, false);

            query.Where.Add(new QueryParam(contract.Collumns[ChartOfAccount.FieldsName.Postable], eCondition.Equal, "Y"));
            query.Where.Add(new QueryParam(contract.Collumns[ChartOfAccount.FieldsName.BPLId], eCondition.Equal, bplId));
            // The Or condition lets accounts whose BPLId is empty match as well as those of the
            // given branch, so accounts without a branch stay selectable for every branch.
            query.Where.Add(new QueryParam(contract.Collumns[ChartOfAccount.FieldsName.BPLId], eCondition.Empty)
            {
                Relationship = eRelationship.Or
            });

            return query;
        }
    }
}
