using LinqToDB;
using LinqToDB.Mapping;
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractLines.ContractLineTrees;
using ContractOne.Infra.BancoDeDados;

namespace ContractOne.Infra.Contracts.ContractLines.ContractLineTrees;

/// <summary>
/// Repositório responsável pelas operações de persistência das linhas de contrato.
/// </summary>
public class ContractLineTreeRepository : BaseRepository<ContractLineTree>, IContractLineTreeRepository
{
    /// <summary>
    /// Construtor de ContractLineTreeRepository.
    /// </summary>
    public ContractLineTreeRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    /// <summary>
    /// Adiciona uma linha de contrato no banco de dados.
    /// </summary>
    public void Add(ContractLineTree contractLineTree)
    {
        Add(contractLineTree, null);
    }

    /// <summary>
    /// Obtém todas as linhas de contrato de um contrato informado.
    /// </summary>
    public List<ContractLineTree> GetAllContractLineTrees(int contractId)
    {
        // Every tree row carrying this ContractId is returned, with no other filter.
        return GetListBy(x => x.ContractId == contractId);
    }

    /// <summary>
    /// Remove uma linha de contrato do banco de dados.
    /// </summary>
    public void Remove(ContractLineTree contractLineTree)
    {
        Remove(null, contractLineTree);
    }

    /// <summary>
    /// Atualiza uma linha de contrato no banco de dados.
    /// </summary>
    public void Update(ContractLineTree contractLineTree)
    {
        Update(contractLineTree, null);
    }

    /// <summary>
    /// No fluent mapping is set up here, so ContractLineTree depends entirely on the default or
    /// attribute mapping for its table name and key.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
