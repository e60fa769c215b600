/*
 * Reads, from the logged company's database, what a payment provisioning step needs: open
 * installments through GetOpenInstallments and calculation-billed contract lines through
 * GetCalculationLines. Both inner-join contract line, contract, classification and company source,
 * keep only liberated lines of active provider contracts, and apply the same optional filter
 * fields (business place, card code, project, payment method, contract). Each result row is
 * flattened into a DTO. GetOpenInstallments also bounds the due date and sorts.
 * GetCalculationLines requires both filter dates and uses them only to flag whether the line was
 * measured inside that window. Neither method writes to the database.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings.CompanySources;
using ContractStatusEnum = ContractOne.Domain.Enums.ContractStatusEnum;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;

namespace ContractOne.Infra.Linq2Db.Provisions;

public class InstallmentProvisionRepository : BaseRepository<Installment>, IInstallmentProvisionRepository
{
    /// <summary>
    /// Only installments with one of these billing types are candidates for provision; lines
    /// billed by calculation are read by GetCalculationLines.
    /// </summary>
    private static readonly int[] BillingTypesToRelease = [
        (int) BillingTypeEnum.Installment,
        (int) BillingTypeEnum.Recurrence,
        (int) BillingTypeEnum.MeasuredInstallment];

    /// <summary>
    /// Measurements in any of these statuses count as a measurement of the line in the period;
    /// disapproved and cancelled ones do not.
    /// </summary>
    private static readonly int[] ActiveMeasurementStatuses = [
        (int) MeasurementStatusEnum.PendingDocument,
        (int) MeasurementStatusEnum.PendingApproved,
        (int) MeasurementStatusEnum.Approved,
        (int) MeasurementStatusEnum.PaymentProvisioned,
        (int) MeasurementStatusEnum.PendingCorrection,
        (int) MeasurementStatusEnum.BillingAllowed];

    /// <summary>
    /// Source of CompanyDb, read on each call rather than stored, so every query targets whatever
    /// database it reports at that moment.
    /// </summary>
    private readonly ILoggedCompany _loggedCompany;

    /// <summary>
    /// transactionControl and mappingCache go to BaseRepository; only the logged company is kept
    /// here.
    /// </summary>
    public InstallmentProvisionRepository(
        ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    /// <summary>
    /// Returns one DTO per matching installment, sorted by installment Id then Sequence; because
    /// every join is inner, an installment is dropped when its contract line, contract,
    /// classification or company source row is missing. Example: a filter with only ContractId = 5
    /// set keeps the open installments of contract 5 whose billing type is in
    /// BillingTypesToRelease, whose line is liberated and whose contract is an active provider one,
    /// whatever their due date.
    /// </summary>
    public List<InstallmentProvisionDto> GetOpenInstallments(InstallmentProvisionFilter filter)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // Open installments of released lines of active provider contracts. Unset filter
            // fields (0, empty, DateTime.MinValue) add no condition; the due-date range is
            // inclusive at each end.
            var query =
                from inst in GetTable<Installment>(db)
                join cl in GetTable<ContractLine>(db) on inst.ContractLineId equals cl.Id
                join c in GetTable<Contract>(db) on cl.ContractId equals c.Id
                join cls in GetTable<Classification>(db) on c.ClassificationId equals cls.Id
                join cs in GetTable<CompanySource>(db) on c.CompanyId equals cs.Id
                where inst.InstallmentStatusId == (int)InstallmentStatusEnum.Open
                      && BillingTypesToRelease.Contains(inst.BillingTypeId)
                      && c.ContractStatusId == (int)ContractStatusEnum.Active
                      && c.ContractTypeId == (int)ContractTypeEnum.Provider
                      && cl.Liberated
                      && (filter.BplId == 0 || cs.BusinessPlaceId == filter.BplId)
                      && (string.IsNullOrEmpty(filter.CardCode) || c.CardCode == filter.CardCode)
                      && (string.IsNullOrEmpty(filter.ProjectId) || cl.PrjCode == filter.ProjectId)
                      && (string.IsNullOrEmpty(filter.PaymentMethodCode) || c.PaymentMethod == filter.PaymentMethodCode)
                      && (filter.ContractId == 0 || inst.ContractId == filter.ContractId)
                      && (filter.StartDate == DateTime.MinValue || inst.DueDate >= filter.StartDate)
                      && (filter.EndDate == DateTime.MinValue || inst.DueDate <= filter.EndDate)
                orderby inst.Id, inst.Sequence
                select new InstallmentProvisionDto
                {
                    // The line's nullable ReferenceDate becomes DateTime.MinValue when absent, the
                    // same value the filter treats as unset; the last four fields get fixed
                    // defaults from the query rather than data.
                    Id = inst.Id,
                    ContractId = inst.ContractId,
                    ContractLineId = inst.ContractLineId,
                    ItemCode = cl.ItemCode,
                    ItemName = cl.ItemName,
                    PrjCode = cl.PrjCode,
                    CardCode = c.CardCode,
                    CardName = c.CardName,
                    CalculationTypeId = cl.CalculationTypeId,
                    CompanyId = c.CompanyId,
                    Currency = c.Currency,
                    PaymentMethod = c.PaymentMethod,
                    ClassificationId = c.ClassificationId,
                    ClassificationProvisionType = cls.ClassificationProvisionType,
                    UseMarketingDocNumbering = cls.UseMarketingDocNumbering,
                    ReferenceDate = cl.ReferenceDate ?? DateTime.MinValue,
                    DueDateBase = cl.DueDateBase,
                    Sequence = inst.Sequence,
                    DueDate = inst.DueDate,
                    DocTotal = inst.DocTotal,
                    DateBilling = inst.DateBilling,
                    BillingTypeId = inst.BillingTypeId,
                    RecurrenceType = inst.RecurrenceType,
                    InstallmentStatusId = inst.InstallmentStatusId,
                    SourceId = inst.SourceId,
                    BusinessPlaceId = cs.BusinessPlaceId,
                    // Campos calculados - usar valores padrão
                    ReferenceDateInitial = DateTime.MinValue,
                    ReferenceDateFinal = DateTime.MinValue,
                    Expression = string.Empty,
                    ExpressionFinal = string.Empty
                };

            // ToList runs the query inside the Execute callback, so rows are read during that call
            // instead of whenever a caller would enumerate a deferred query.
            return query.ToList();
        });
    }

    /// <summary>
    /// Unlike GetOpenInstallments, both filter dates are required: when HasStartDate or HasEndDate
    /// reports false, an empty list is returned before any database access. The dates do not limit
    /// which lines come back; they only feed HasMeasurementInPeriod, and rows are not ordered.
    /// </summary>
    public List<CalculationLineProvisionDto> GetCalculationLines(InstallmentProvisionFilter filter)
    {
        if (!filter.HasStartDate() || !filter.HasEndDate())
            return [];

        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // Released lines billed by calculation of active provider contracts, with the same
            // filter as GetOpenInstallments; a line counts as measured in the period when a live
            // measurement of it has its reference span wholly inside the filter's dates. The
            // subquery's tables are taken here: linq2db can't pick between BaseRepository's two
            // GetTable overloads inside the expression.
            var measurements = GetTable<Measurement>(db);
            var measurementLines = GetTable<MeasurementLine>(db);
            // Both tables are still only query objects here; nothing runs until ToList, where the
            // measurement subquery is evaluated per contract line as part of the same SQL
            // statement.
            var query =
                from cl in GetTable<ContractLine>(db)
                join c in GetTable<Contract>(db) on cl.ContractId equals c.Id
                join cls in GetTable<Classification>(db) on c.ClassificationId equals cls.Id
                join cs in GetTable<CompanySource>(db) on c.CompanyId equals cs.Id
                where cl.BillingType == (int)BillingTypeEnum.Calculation
                      && c.ContractStatusId == (int)ContractStatusEnum.Active
                      && c.ContractTypeId == (int)ContractTypeEnum.Provider
                      && cl.Liberated
                      && (filter.BplId == 0 || cs.BusinessPlaceId == filter.BplId)
                      && (string.IsNullOrEmpty(filter.CardCode) || c.CardCode == filter.CardCode)
                      && (string.IsNullOrEmpty(filter.ProjectId) || cl.PrjCode == filter.ProjectId)
                      && (string.IsNullOrEmpty(filter.PaymentMethodCode) || c.PaymentMethod == filter.PaymentMethodCode)
                      && (filter.ContractId == 0 || cl.ContractId == filter.ContractId)
                select new CalculationLineProvisionDto
                {
                    // HasMeasurementInPeriod is true only when a measurement of this same
                    // contract, in one of ActiveMeasurementStatuses, has a line pointing at this
                    // contract line and a reference span inside the filter dates cut to midnight.
                    // Example: filter dates of day 1 at 15:00 and day 30 at 10:00 compare as day 1
                    // 00:00 and day 30 00:00, so a measurement ending on day 30 at 12:00 is not
                    // counted.
                    ContractLineId = cl.Id,
                    CompanyId = c.CompanyId,
                    ContractId = cl.ContractId,
                    ClassificationId = c.ClassificationId,
                    ClassificationProvisionType = cls.ClassificationProvisionType,
                    UseMarketingDocNumbering = cls.UseMarketingDocNumbering,
                    ItemCode = cl.ItemCode,
                    ItemName = cl.ItemName,
                    CardCode = c.CardCode,
                    CardName = c.CardName,
                    BillingTypeId = cl.BillingType,
                    RecurrenceType = cl.RecurrenceType,
                    LineTotal = cl.LineTotal,
                    SourceId = cl.SourceId,
                    PrjCode = cl.PrjCode,
                    Currency = c.Currency,
                    PaymentMethod = c.PaymentMethod,
                    BusinessPlaceId = cs.BusinessPlaceId,
                    CalculationTypeId = cl.CalculationTypeId,
                    DueDateBase = cl.DueDateBase,
                    DateBillingBase = cl.DateBillingBase,
                    ReferenceDate = cl.ReferenceDate,
                    HasMeasurementInPeriod = (
                        from msr in measurements
                        join ln in measurementLines on msr.Id equals ln.MeasurementId
                        where ln.ContractLineId == cl.Id
                              && msr.ContractId == cl.ContractId
                              && ActiveMeasurementStatuses.Contains(msr.StatusId)
                              && msr.ReferenceDateInitial >= filter.StartDate.Date
                              && msr.ReferenceDateFinal <= filter.EndDate.Date
                        select ln.Id).Any()
                };

            return query.ToList();
        });
    }

    protected override void DefineStructure(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
