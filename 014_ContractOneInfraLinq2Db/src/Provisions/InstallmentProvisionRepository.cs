using ContractOne.Common.Constants;
using ContractOne.Common.Iso;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;

namespace ContractOne.Infra.Linq2Db.Provisions;

public class InstallmentProvisionRepository : BaseRepository<Installment>, IInstallmentProvisionRepository
{
    /// <summary>
    /// Any ClassificationProvisionId other than 1 is treated as sprayed in both queries below. For
    /// example, 0 or 3 selects classification 2.
    /// </summary>
    private const int ClassificationProvisionCentralized = 1;
    private const int ClassificationProvisionSprayed = 2;

    /// <summary>
    /// Only installments with one of these billing types are candidates for provision.
    /// </summary>
    private static readonly int[] BillingTypesToRelease = [
        (int) eBillingType.BillingAndPosting,
        (int) eBillingType.BillingAndEntryPosting,
        (int) eBillingType.EntryPosting];

    /// <summary>
    /// Installments already in any of these statuses are excluded, so only those not yet measured
    /// or billed remain.
    /// </summary>
    private static readonly int[] ActiveMeasurementStatuses = [
        (int) eMeasurementStatus.Completed,
        (int) eMeasurementStatus.PendingBilling,
        (int) eMeasurementStatus.ProductionEntryCompleted,
        (int) eMeasurementStatus.Billed,
        (int) eMeasurementStatus.Cancelled];

    private readonly ILoggedCompany _loggedCompany;

    public InstallmentProvisionRepository(
        ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public List<InstallmentProvisionDto> GetOpenInstallments(InstallmentProvisionFilter filter)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // The filter's CompanyId, contract range and due-date range must all be set. Otherwise
            // .Value throws when the query is built. Both ranges are inclusive at each end.
            var query =
                from inst in GetTable<Installment>(db)
                join v in GetTable<Contract.Queries.Models.ViewLineContract?>(db)
                    on inst.ContractLineId equals v!.ContractLineId
                join cl in GetTable<ContractLines.Queries.Models.ContractLine>(db)
                    on v.ContractLineId equals cl.Id
                where inst.ContractId == v.ContractId
                      && inst.ActiveInstallment == ActiveIndicator.Yes
                      && BillingTypesToRelease.Contains(inst.BillingTypeId)
                      && !ActiveMeasurementStatuses.Contains(inst.InstallmentStatusId)
                      && inst.CompanyId == filter.CompanyId!.Value
                      && cl.StatusId == (int)eContractLineStatus.Authorized
                      && inst.ClassificationId == (filter.ClassificationProvisionId == ClassificationProvisionCentralized 
                          ? ClassificationProvisionCentralized 
                          : ClassificationProvisionSprayed)
                      && filter.FromContractId!.Value <= inst.ContractId
                      && inst.ContractId <= filter.ToContractId!.Value
                      && filter.FromDueDate!.Value <= inst.DueDate
                      && inst.DueDate <= filter.ToDueDate!.Value
                select new InstallmentProvisionDto
                {
                    Id = inst.Id,
                    ContractId = inst.ContractId,
                    ContractLineId = inst.ContractLineId,
                    ItemCode = v.ItemCode,
                    ItemName = v.ItemName,
                    PrjCode = v.PrjCode,
                    CardCode = v.CardCode,
                    CardName = v.CardName,
                    CalculationTypeId = inst.CalculationTypeId,
                    CompanyId = inst.CompanyId,
                    Currency = inst.Currency,
                    PaymentMethod = inst.PaymentMethod,
                    ClassificationId = inst.ClassificationId,
                    ClassificationProvisionType = inst.ClassificationProvisionType,
                    UseMarketingDocNumbering = inst.UseMarketingDocNumbering,
                    ReferenceDate = inst.ReferenceDate.GetValueOrDefault(),
                    DueDateBase = inst.DueDateBase,
                    Sequence = inst.Sequence,
                    DueDate = inst.DueDate,
                    DocTotal = inst.DocTotal,
                    DateBilling = inst.DateBilling,
                    BillingTypeId = inst.BillingTypeId,
                    RecurrenceType = inst.RecurrenceType,
                    InstallmentStatusId = inst.InstallmentStatusId,
                    SourceId = inst.SourceId,
                    BusinessPlaceId = inst.BusinessPlaceId,
                    // Campos calculados - usar valores padrão
                    ReferenceDateInitial = DateTime.MinValue,
                    ReferenceDateFinal = DateTime.MinValue,
                    Expression = string.Empty,
                    ExpressionFinal = string.Empty
                };

            return query.ToList();
        });
    }

    public List<CalculationLineProvisionDto> GetCalculationLines(InstallmentProvisionFilter filter)
    {
        // Without both a start and an end date there is nothing to calculate, so an empty list is
        // returned and the database is not touched.
        if (!filter.HasStartDate() || !filter.HasEndDate())
            return [];

        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // This query filters on the view's ClassificationProvisionType, not on the
            // installment's ClassificationId as GetOpenInstallments does.
            var query =
                from v in GetTable<Contract.Queries.Models.ViewLineContract?>(db)
                join cl in GetTable<ContractLines.Queries.Models.ContractLine>(db)
                    on v.ContractLineId equals cl.Id
                join inst in GetTable<Installment>(db)
                    on v.ContractLineId equals inst.ContractLineId
                where v!.CompanyId == filter.CompanyId!.Value
                      && cl.StatusId == (int)eContractLineStatus.Authorized
                      && v.ClassificationProvisionType == (filter.ClassificationProvisionId == ClassificationProvisionCentralized
                          ? ClassificationProvisionCentralized
                          : ClassificationProvisionSprayed)
                      && filter.FromContractId!.Value <= cl.ContractId
                      && cl.ContractId <= filter.ToContractId!.Value
                      && inst.DueDate <= filter.ToDueDate!.Value
                      && inst.DueDate >= filter.DueDate!.Value
                      && (inst.ContractConsumedId == null || inst.ContractConsumedId == 0)
                select new CalculationLineProvisionDto
                {
                    CompanyName = v.CompanyName,
                    CompanyNif = v.CompanyNif,
                    ContractId = v.ContractId,
                    ContractLineId = v.ContractLineId,
                    ItemCode = v.ItemCode,
                    ItemName = v.ItemName,
                    PrjCode = v.PrjCode,
                    CardCode = v.CardCode,
                    CurrentContractLineBalance = v.CurrentContractLineBalance,
                    CurrentContractLineBalanceUnit = v.CurrentContractLineBalanceUnit,
                    UMName = v.UMName,
                    DueDate = inst.DueDate,
                    PrjName = v.PrjName,
                    DocTotal = inst.DocTotal,
                    BatchNumber = inst.BatchNumber,
                    CurrencyContract = v.CurrencyContract,
                    TaxGroupId = v.TaxGroupId,
                    TaxGroupName = v.TaxGroupName,
                    RecognitionRule = v.RecognitionRule,
                    ContractDateStart = v.ContractDateStart,
                    ContractDateEnd = v.ContractDateEnd,
                    CreateDate = v.CreateDate,
                    CancellationDate = v.CancellationDate,
                    NetAmount = inst.NetAmount,
                };

            // Distinct drops duplicate rows produced by the joins when projected values coincide.
            return query.Distinct().ToList();
        });
    }

    protected override void DefineStructure(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
