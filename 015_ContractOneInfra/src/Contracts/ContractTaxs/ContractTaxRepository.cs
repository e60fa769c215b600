/*
 * CRUD access to ContractTax rows, with each call forwarded to BaseRepository; reads filter by
 * ContractId for lists or by Id for a single record, and no fluent mapping is added here.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractTaxs;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.ContractTaxs
{
    public class ContractTaxRepository : BaseRepository<ContractTax>, IContractTaxRepository
    {
        public ContractTaxRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(ContractTax contractTax)
        {
            base.Add(contractTax, null);
        }

        public List<ContractTax> GetAllByContractId(int contractId)
        {
            return GetListBy(x => x.ContractId == contractId);
        }

        public ContractTax GetByKey(int id)
        {
            return GetRecordBy(x=> x.Id == id);
        }

        public void Remove(ContractTax contractTax)
        {
            base.Remove(null, contractTax);
        }

        public void Update(ContractTax contractTax)
        {
            base.Update(contractTax, null);
        }

        /// <summary>
        /// Registers nothing, so this class sets no table name, key or identity for ContractTax,
        /// unlike the repositories that call HasTableName.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
