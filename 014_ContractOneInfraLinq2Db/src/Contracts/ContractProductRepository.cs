/*
 * Thin data access for contract products in the logged company's database: lookup by Id, by
 * undertaking, or of all rows, plus insert and update. Each call forwards to the base repository
 * with _loggedCompany.CompanyDb. This repository offers no removal.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Linq2Db.Contracts
{
    public class ContractProductRepository : BaseRepository<ContractProduct>,IContractProductRepository
    {
        private readonly ILoggedCompany _loggedCompany;

        public ContractProductRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public ContractProduct Get(int id)
        {
            return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id
            );
        }

        public List<ContractProduct> GetAll()
        {
            return GetAll(_loggedCompany.CompanyDb);
        }

        /// <summary>
        /// Filters on ContractUndertakingId, not on a contract Id, so callers must pass the
        /// undertaking's key.
        /// </summary>
        public List<ContractProduct> GetByContractUndertakingId(int contractUndertakingId)
        {
            return GetBy(_loggedCompany.CompanyDb, x => x.ContractUndertakingId == contractUndertakingId
            );
        }

        public void Add(ContractProduct contractProduct)
        {
            Add(_loggedCompany.CompanyDb, contractProduct
            );
        }

        public void Update(ContractProduct contractProduct)
        {
            Update(_loggedCompany.CompanyDb, contractProduct
            );
        }

        /// <summary>
        /// Adds no mappings of its own.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder) {}
    }
}
