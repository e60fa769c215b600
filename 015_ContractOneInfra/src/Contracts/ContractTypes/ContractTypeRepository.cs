/*
 * Read-only lookup of ContractType rows: either all of them or one matched on its ID property
 * (upper case, unlike the Id of the other entities here); no write methods or fluent mappings are
 * defined.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractTypes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.ContractTypes
{
    public class ContractTypeRepository : BaseRepository<ContractType>, IContractTypeRepository
    {
        public ContractTypeRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public IEnumerable<ContractType> GetAll()
        {
            return base.GetAll(null);
        }

        public ContractType GetById(int id)
        {
            return GetRecordBy(x => x.ID == id);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
