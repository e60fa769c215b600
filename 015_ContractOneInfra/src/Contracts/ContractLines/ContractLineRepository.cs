using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;

namespace ContractOne.Infra.Contracts.ContractLines;

/// <summary>
/// Repositório responsável pelas operações de persistência das linhas de contrato.
/// </summary>
public class ContractLineRepository : BaseRepository<ContractLine>, IContractLineRepository
{
    /// <summary>
    /// Construtor de ContractLineRepository.
    /// </summary>
    public ContractLineRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    /// <summary>
    /// Adiciona uma linha de contrato no banco de dados.
    /// </summary>
    public void Add(ContractLine contractLine)
    {
        Add(contractLine, null);
    }

    /// <summary>
    /// Obtém todas as linhas de contrato de um contrato informado.
    /// </summary>
    public List<ContractLine> GetAllContractLinesByContractId(int contractId)
    {
        return GetListBy(x => x.ContractId == contractId);
    }

    /// <summary>
    /// Obtém a linha de contrato identificada pelo Id.
    /// </summary>
    public ContractLine GetByKey(int contractLineId)
    {
        return GetRecordBy(x => x.Id == contractLineId);
    }

    /// <summary>
    /// Obtém novo ordenamento de linhas de acordo com o contrato.
    /// </summary>
    public int GetNewSequence(int contractId)
    {
        // The next line number is the count of lines already in the contract plus one, so a
        // contract with 3 lines gets 4 and an empty contract gets 1. Removing a line lowers the
        // count, so a later call can hand out a number that is still in use.
        int lineId = Get(db =>
            GetTable(db).Count(x => x.ContractId == contractId) + 1);

        return lineId;
    }

    /// <summary>
    /// Remove uma linha de contrato do banco de dados.
    /// </summary>
    public void Remove(ContractLine contractLine)
    {
        Remove(null, contractLine);
    }

    /// <summary>
    /// Atualiza uma linha de contrato no banco de dados.
    /// </summary>
    public void Update(ContractLine contractLine)
    {
        Update(contractLine, null);
    }

    /// <summary>
    /// Runs the given SQL text as it stands, with no parameters, so the caller is responsible for
    /// building the statement.
    /// </summary>
    public void SaveUserFields(string query)
    {
        Execute((db) =>
        {
            db.Execute(query);

        }, null);
    }

    /// <summary>
    /// Obtém o saldo de quantidade da linha de contrato de acordo com o ContractLineId informado
    /// </summary>
    public decimal? GetContractLineQuantityBalance(int? contractLineId)
    {
        // FirstOrDefault yields null when no line has this Id, including when contractLineId is
        // null, so callers must handle a missing balance.
        decimal? quantityBalance = Get(db=> GetTable<ContractLine>(db).Where(c => c.Id == contractLineId).Select(c => c.QuantityBalance).FirstOrDefault());

        return quantityBalance;
    }

    /// <summary>
    /// Obtém soma das linhas de contrato do ID informado.
    /// </summary>
    public decimal GetContractLinesSum(int contractId)
    {
        // Sums LineTotalBalance, not the full line total, over every line of the contract. An
        // empty contract is read as a zero sum.
        var linesSum = Get(db => GetTable<ContractLine>(db).Where(c => c.ContractId == contractId).Sum(c => c.LineTotalBalance));

        return linesSum;
    }

    /// <summary>
    /// Only the members listed as ignored stay out of the table mapping. A new computed or
    /// descriptive property on ContractLine must be added here, or linq2db will look for a column
    /// with that name.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        // The table name comes from the add-on prefix helper, so it follows whatever prefix that
        // helper applies.
        var prefix = AddonHelper.AddonPrefix("ContractLine");
        fluentMappingBuilder
            .Entity<ContractLine>()
            .HasTableName(prefix)
            .HasPrimaryKey(x => x.Id, Order.First)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.Item, Order.First)
            .Ignore(x => x.IsInitialMeasurement, Order.First)
            .Ignore(x => x.CalcDaysProratedFromLastInst, Order.First)
            .Ignore(x => x.AdditiveNewTotalBalance, Order.First)
            .Ignore(x => x.AdditiveByParticipation, Order.First)
            .Ignore(x => x.MeasurementByEnum, Order.First)
            .Ignore(x => x.MeasurementBy, Order.First)
            .Ignore(x => x.BillingTypeEnum, Order.First)
            .Ignore(x => x.SourceEnum, Order.First)
            .Ignore(x => x.Source, Order.First)
            .Ignore(x => x.ReadjustmentValueTypeEnum, Order.First)
            .Ignore(x => x.UseListItemsEnum, Order.First)
            .Ignore(x => x.CalculationTypeEnum, Order.First)
            .Ignore(x => x.SaleRepRangeTypeEnum, Order.First)
            .Ignore(x => x.SaleReportValueSourceEnum, Order.First)
            .Ignore(x => x.ProductPriceSourceEnum, Order.First)
            .Ignore(x => x.GuaranteedMinimumTypeEnum, Order.First)
            .Ignore(x => x.DisagreedStatusEnum, Order.First)
            .Ignore(x => x.MeasurementByEnum, Order.First)
            .Ignore(x => x.RecurrenceTypeEnum, Order.First)
            .Ignore(x => x.CalculationTypeEnum, Order.First)
            .Ignore(x => x.SourceDesc, Order.First)
            .Ignore(x => x.MeasurementByIdDesc, Order.First)
            .Ignore(x => x.UsageName, Order.First)
            .Ignore(x => x.BillingTypeDesc, Order.First)
            .Ignore(x => x.SlpNameDesc, Order.First)
            .Ignore(x => x.PrjCodeDesc, Order.First)
            .Ignore(x => x.FinancialIndexDesc, Order.First)
            .Ignore(x => x.OcrCodeDesc, Order.First)
            .Ignore(x => x.RecurrenceTypeDesc, Order.First)
            .Ignore(x => x.WhsCodeDesc, Order.First)
            .Ignore(x => x.OcrCodeDesc, Order.First)
            .Ignore(x => x.ItemToBillDTO, Order.First)
            .Ignore(x => x.UserFieldsTemp, Order.First)
            ;
    }
}
