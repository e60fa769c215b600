/*
 * Looks up a contract's representative through a DBContractOne table adapter filtered on
 * ContractId.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Billings;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System.Linq;
using ContractOne.Common.Localizations;

namespace ContractOne.Infra.Billings
{
    public class ContractRepresentativeRepository : IContractRepresentativeRepository
    {
        public ContractRepresentative GetByContractId(int contractId)
        {
            var tableAdapter = DBContractOne.CreateObject<ContractRepresentative>();
            var query = new TableQuery(tableAdapter, false);

            query.Where.Add(new QueryParam(tableAdapter.Collumns[ContractRepresentative.FieldsName.ContractId], contractId));

            // If several representative rows share the contract, only the first one returned is
            // used. The method returns null when there is none.
            return tableAdapter.FillCollection<ContractRepresentative>(query).FirstOrDefault();
        }
    }
}
