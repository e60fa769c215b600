/*
 * Persists return billings through the entity's own Add, Update and Remove methods and reads them
 * back with DBContractOne table adapters.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Billings;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.Common.Localizations;

namespace ContractOne.Infra.Billings
{
    public class ReturnBillingRepository : IReturnBillingRepository
    {
        public void Add(ReturnBilling returnBilling)
            => returnBilling.Add();

        public void Update(ReturnBilling returnBilling)
            => returnBilling.Update();

        /// <summary>
        /// Delete is carried out by the entity's Remove method.
        /// </summary>
        public void Delete(ReturnBilling returnBilling)
            => returnBilling.Remove();

        /// <summary>
        /// Although it filters on Id, it returns the list of matching rows rather than a single
        /// object or null.
        /// </summary>
        public List<ReturnBilling> Get(int id)
        {
            var tableAdapter = DBContractOne.CreateObject<ReturnBilling>();
            var query = new TableQuery(tableAdapter, false);

            query.Where.Add(new QueryParam(tableAdapter.Collumns[ReturnBilling.FieldsName.Id], id));
            return tableAdapter.FillCollection<ReturnBilling>(query);
        }

        /// <summary>
        /// The query has no Where conditions, so every return billing row is loaded.
        /// </summary>
        public List<ReturnBilling> GetAll()
        {
            var tableAdapter = DBContractOne.CreateObject<ReturnBilling>();
            var query = new TableQuery(tableAdapter, false);

            return tableAdapter.FillCollection<ReturnBilling>(query);
        }
    }
}
