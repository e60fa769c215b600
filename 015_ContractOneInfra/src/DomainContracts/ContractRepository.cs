using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.DomainContracts
{
    /// <summary>
    /// Contracts of the domain layer (ContractOne.Domain.Contracts.Contract) in the connected
    /// company database, on this project's BaseRepository.
    /// </summary>
    public class ContractRepository : BaseRepository<Contract>, IContractRepository
    {
        public ContractRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public Contract Get(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public List<Contract> GetByIds(IEnumerable<int> contractIds)
        {
            return GetListBy(ContractFilter.GetByIds(contractIds));
        }

        public void Add(Contract contract)
        {
            base.Add(contract);
        }

        public void Update(Contract contract)
        {
            base.Update(contract);
        }

        /// <summary>
        /// True when no line of the contract still has balance (ContractLineFilter.HasBalance); a
        /// contract with no lines counts as finalized.
        /// </summary>
        public bool AllLinesFinalized(int contractId)
        {
            return Get(db => !GetTable<ContractLine>(db).Any(ContractLineFilter.HasBalance(contractId)));
        }

        public List<Contract> GetAllContracts()
        {
            return GetListBy();
        }

        public List<Contract> GetAllContractsError(List<int> contracErro)
        {
            return GetListBy(x => contracErro.Contains(x.Id));
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
