using LinqToDB;
using LinqToDB.Mapping;
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractLines.ContractLineItems;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Infra.BancoDeDados;

namespace ContractOne.Infra.Contracts.ContractLines.ContractLineItems;

/// <summary>
/// Repositório responsável pelas operações de persistência dos Itens da linha de contrato.
/// </summary>
public class ContractLineItemRepository : BaseRepository<ContractLineItem>, IContractLineItemRepository
{
    /// <summary>
    /// Construtor de ContractLineItemRepository.
    /// </summary>
    public ContractLineItemRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    /// <summary>
    /// Define colunas para salvar no banco e colunas que não serão salvas no banco
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        // Quantity and Total are ignored below, so they are never written to or read from the
        // table and must be filled in by the caller after loading.
        var prefix = AddonHelper.AddonPrefix("ContractLineItem");
        fluentMappingBuilder
            .Entity<ContractLineItem>()
            .HasTableName(prefix)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.Quantity)
            .Ignore(x => x.Total)
            ;
    }

    /// <summary>
    /// Obtém os Itens da linha de contrato pela linha de contrato.
    /// </summary>
    public List<ContractLineItem> GetAllContractLineItemByContractId(int contractLineId)
    {
        // Despite the method name, this filters by contract line id. It also leaves out items
        // whose UseInMeasurement is 0.
        return GetListBy(x => x.ContractLineId == contractLineId && x.UseInMeasurement != 0);
    }

    /// <summary>
    /// Obtém o Itens da linha de contrato pelo identificador.
    /// </summary>
    public ContractLineItem GetByKey(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    /// <summary>
    /// Adiciona um item de linha de contrato no banco de dados.
    /// </summary>
    public int Add(ContractLineItem contractLineItem)
    {
        // Returns the value that the base Add produces for the new record, which the other
        // repositories throw away.
        return Add(contractLineItem, null);
    }

    /// <summary>
    /// Remove um item da linha contrato no banco de dados.
    /// </summary>
    public void Remove(ContractLineItem contractLineItem)
    {
        Remove(null, contractLineItem);
    }

    /// <summary>
    /// Atualiza um item da linha de contrato no banco de dados.
    /// </summary>
    public void Update(ContractLineItem contractLineItem)
    {
        Update(contractLineItem, null);
    }
}
