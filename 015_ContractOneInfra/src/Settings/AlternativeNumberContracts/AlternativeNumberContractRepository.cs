/*
 * Reads and writes alternative-number settings for each contract type by delegating to the base
 * repository. A ContractTypeEnum is compared through its int value against the ContractType
 * column.
 */
using ContractOne.Domain;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Security.Settings.AlternativeNumberContracts;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.AlternativeNumberContracts
{
    public class AlternativeNumberContractRepository : BaseRepository<AlternativeNumberContract>, IAlternativeNumberContractRepository
    {
        public AlternativeNumberContractRepository(IConnectionControl connectionControl) : base(connectionControl)
        {

        }
        public void Add(AlternativeNumberContract alternativeNumberContract)
        => base.Add(alternativeNumberContract);

        /// <summary>
        /// Any returns true as soon as one row has the contract type, without loading records.
        /// </summary>
        public bool ExistNumberAlternative(ContractTypeEnum contractType)
        => GetWithTable(tabela => tabela.Any(x => x.ContractType == (int)contractType));

        public List<AlternativeNumberContract> GetAllAlternativeNumberContracts()
        => GetAll();

        /// <summary>
        /// Matches on the int value of the enum, the same comparison ExistNumberAlternative uses.
        /// </summary>
        public AlternativeNumberContract GetByContractType(ContractTypeEnum contractType)
         => GetRecordBy(x => x.ContractType == (int)contractType);

        public AlternativeNumberContract GetByKey(int id)
        => GetRecordBy(x => x.Id == id);

        public void Remove(AlternativeNumberContract alternativeNumberContract)
        => Remove(null, alternativeNumberContract);
        public void Update(AlternativeNumberContract alternativeNumberContract)
        => base.Update(alternativeNumberContract);
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
