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
        // The next line number is the highest line number of the contract plus one, so a
        // contract with lines 1, 3 and 4 gets 5 and an empty contract gets 1.
        int lineId = Get(db =>
            (GetTable(db).Where(x => x.ContractId == contractId).Max(x => (int?)x.LineNum) ?? 0) + 1);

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
    /// Obtém a linha de contrato identificada pelo Id (the interface's name for GetByKey).
    /// </summary>
    public ContractLine Get(int id) => GetByKey(id);

    /// <summary>
    /// Sums the initial balance over every line of the contract.
    /// </summary>
    public decimal GetInicialBalanceSumFromLines(int contractId)
    {
        return Get(db => GetTable<ContractLine>(db).Where(c => c.ContractId == contractId).Sum(c => c.InicialBalance));
    }

    /// <summary>
    /// The quantity balance of one line; zero when no line has that id.
    /// </summary>
    public decimal GetContractLineQuantityBalance(int contractLineId)
    {
        return Get(db => GetTable<ContractLine>(db).Where(c => c.Id == contractLineId).Select(c => c.QuantityBalance).FirstOrDefault());
    }

    /// <summary>
    /// The lines linked to the contract, as GetAllContractLinesByContractId.
    /// </summary>
    public List<ContractLine> GetAllContractLinesLikendContract(int id) => GetAllContractLinesByContractId(id);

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
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.Item)
            .Ignore(x => x.CalcDaysProratedFromLastInst)
            .Ignore(x => x.MeasurementByEnum)
            .Ignore(x => x.MeasurementBy)
            .Ignore(x => x.BillingTypeEnum)
            .Ignore(x => x.SourceEnum)
            .Ignore(x => x.Source)
            .Ignore(x => x.ReadjustmentValueTypeEnum)
            .Ignore(x => x.CalculationTypeEnum)
            .Ignore(x => x.SaleRepRangeTypeEnum)
            .Ignore(x => x.SaleReportValueSourceEnum)
            .Ignore(x => x.ProductPriceSourceEnum)
            .Ignore(x => x.GuaranteedMinimumTypeEnum)
            .Ignore(x => x.DisagreedStatusEnum)
            .Ignore(x => x.MeasurementByEnum)
            .Ignore(x => x.RecurrenceTypeEnum)
            .Ignore(x => x.CalculationTypeEnum)
            .Ignore(x => x.SourceDesc)
            .Ignore(x => x.MeasurementByIdDesc)
            .Ignore(x => x.UsageName)
            .Ignore(x => x.BillingTypeDesc)
            .Ignore(x => x.SlpNameDesc)
            .Ignore(x => x.PrjCodeDesc)
            .Ignore(x => x.FinancialIndexDesc)
            .Ignore(x => x.OcrCodeDesc)
            .Ignore(x => x.RecurrenceTypeDesc)
            .Ignore(x => x.WhsCodeDesc)
            .Ignore(x => x.OcrCodeDesc)
            .Ignore(x => x.ItemToBillDTO)
            .Ignore(x => x.UserFieldsTemp)
            ;
    }
}
