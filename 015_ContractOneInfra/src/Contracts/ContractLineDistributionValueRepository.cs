/*
 * Looks up one distribution value by its Id through a query built on a fresh entity instance. It
 * returns the first matching row, or null when none exists.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.Domain;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using SAPbobsCOM;
using System.Linq;

namespace ContractOne.Infra.Contracts
{
    public class ContractLineDistributionValueRepository : IContractLineDistributionValueRepository
    {
        public ContractLineDistributionValue GetContractLineDistributionValue(int id)
        {
            var contractLineDistributionValue = DBContractOne.CreateObject<ContractLineDistributionValue>();

            var tableQuery = new TableQuery(contractLineDistributionValue, false);
            tableQuery.Where.Add(new QueryParam(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.Id], id));

            // FillCollection maps the rows into the same type. FirstOrDefault drops any extra rows
            // if the Id is not unique.
            return contractLineDistributionValue.FillCollection<ContractLineDistributionValue>(tableQuery).FirstOrDefault();
        }
    }
}
