/*
 * Builds the list of installment provisions for a period. Open installments come straight from the
 * repository, and calculation lines without a measurement in the period are turned into projected
 * provisions for the month of the filter's start date. Each projected provision gets its due,
 * billing and reference dates moved into that month, and it is kept only if its due date falls
 * inside the filter range. It may then have its reference window reset from the line's own
 * reference day, and its total replaced by the result of a calculation-type query. The server date
 * fills in any base date a line lacks.
 */
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.CalculationTypes;
using ContractOne.Domain.Provisions.InstallmentProvisions.Exceptions;

namespace ContractOne.Domain.Provisions.InstallmentProvisions;

public class InstallmentProvisionQueryService : IInstallmentProvisionQueryService
{
    private readonly IServerDate _serverDate;
    private readonly ICalculationTypeQueryService _calculationTypeQueryService;
    private readonly IInstallmentProvisionRepository _installmentProvisionRepository;

    public InstallmentProvisionQueryService(IServerDate serverDate,
        ICalculationTypeQueryService calculationTypeQueryService,
        IInstallmentProvisionRepository installmentProvisionRepository)
    {
        _serverDate = serverDate;
        _calculationTypeQueryService = calculationTypeQueryService;
        _installmentProvisionRepository = installmentProvisionRepository;
    }

    /// <summary>
    /// A filter without a start date is rejected before any query runs, because every projected
    /// date is shifted relative to that start date. The list from GetOpenInstallments is extended
    /// in place, so open installments come first in the result.
    /// </summary>
    public List<InstallmentProvisionDto> GetInstallmentProvisions(InstallmentProvisionFilter filter)
    {
        if (!filter.HasStartDate())
            throw new ReferenceBaseDateNotInformedException();

        var provisions = _installmentProvisionRepository.GetOpenInstallments(filter);
        provisions.AddRange(GetCalculationProvisions(filter));

        return provisions;
    }

    private IEnumerable<InstallmentProvisionDto> GetCalculationProvisions(InstallmentProvisionFilter filter)
    {
        // Only the date part of the server date is used, so fallback dates carry no time of day.
        var serverDate = _serverDate.GetServerDate().Date;

        // Lines already measured in the period are dropped before projection. The range check runs
        // on the shifted due date, with both ends inclusive.
        var calculationProvisions = _installmentProvisionRepository.GetCalculationLines(filter)
            .Where(c => !c.HasMeasurementInPeriod)
            .Select(c => CreateCalculationProvision(c, filter.StartDate, serverDate))
            .Where(c => c.DueDate >= filter.StartDate && c.DueDate <= filter.EndDate)
            .ToList();

        var referenceDate = filter.StartDate;

        // Reference dates are reset before the script total runs, because the calculation query
        // reads ReferenceDateInitial and ReferenceDateFinal.
        foreach (var provision in calculationProvisions)
        {
            SetReferenceDatesByLineReference(provision, referenceDate);
            SetCalculationScriptTotal(provision);
        }

        return calculationProvisions;
    }

    private static InstallmentProvisionDto CreateCalculationProvision(CalculationLineProvisionDto line,
        DateTime referenceDate,
        DateTime serverDate)
    {
        // A base date equal to MinValue, or a null one, falls back to the server date, because a
        // comparison with null is false. A missing reference date falls back to the due date base
        // instead.
        var dueDateBase = line.DueDateBase > DateTime.MinValue ? line.DueDateBase : serverDate;
        var dateBilling = line.DateBillingBase > DateTime.MinValue ? line.DateBillingBase.Value : serverDate;
        var dateReferenced = line.ReferenceDate > DateTime.MinValue ?  line.ReferenceDate.Value : line.DueDateBase;

        // DocTotal starts as the line total and both expression fields start empty; they change
        // only for calculation-script lines. ReferenceDateInitial reaches back one recurrence
        // period, so a bimonthly line starts two months before the shifted reference date.
        return new InstallmentProvisionDto
        {
            Id = line.ContractLineId,
            ContractLineId = line.ContractLineId,
            CompanyId = line.CompanyId,
            ContractId = line.ContractId,
            ClassificationId = line.ClassificationId,
            ClassificationProvisionType = line.ClassificationProvisionType,
            UseMarketingDocNumbering = line.UseMarketingDocNumbering,
            ItemCode = line.ItemCode,
            ItemName = line.ItemName,
            CardCode = line.CardCode,
            CardName = line.CardName,
            BillingTypeId = line.BillingTypeId,
            RecurrenceType = line.RecurrenceType,
            SourceId = line.SourceId,
            PrjCode = line.PrjCode,
            Currency = line.Currency,
            PaymentMethod = line.PaymentMethod,
            BusinessPlaceId = line.BusinessPlaceId,
            CalculationTypeId = line.CalculationTypeId,
            DocTotal = line.LineTotal,
            DueDateBase = line.DueDateBase,
            ReferenceDate = line.ReferenceDate ?? DateTime.MinValue,
            DueDate = ShiftToMonth(dueDateBase, referenceDate),
            DateBilling = ShiftToMonth(dateBilling, referenceDate),
            ReferenceDateInitial = ShiftToMonth(dateReferenced, referenceDate, -GetQueryRecurrenceMonths(line.RecurrenceType)),
            ReferenceDateFinal = ShiftToMonth(dateReferenced, referenceDate),
            Expression = string.Empty,
            ExpressionFinal = string.Empty
        };
    }

    /// <summary>
    /// Moves baseDate into the month of referenceDate, keeping its day, then adds extraMonths. For
    /// example, a base in month 11 of year Y with a reference in month 2 of year Y+1 gives an
    /// offset of 12 + 2 - 11 = 3. AddMonths clamps the day, so day 31 moved into a 30-day month
    /// lands on day 30. The time of day is dropped.
    /// </summary>
    private static DateTime ShiftToMonth(DateTime baseDate, DateTime referenceDate, int extraMonths = 0)
    {
        var offset = (referenceDate.Year - baseDate.Year) * 12 + referenceDate.Month - baseDate.Month;
        return baseDate.Date.AddMonths(offset + extraMonths);
    }

    /// <summary>
    /// Unlisted recurrence values give 0, so ReferenceDateInitial then equals ReferenceDateFinal.
    /// GetRecurrenceMonths, by contrast, defaults to 1.
    /// </summary>
    private static int GetQueryRecurrenceMonths(int recurrenceType)
    {
        return (RecurrenceTypeEnum)recurrenceType switch
        {
            RecurrenceTypeEnum.Monthly => 1,
            RecurrenceTypeEnum.NoRecurrence => 1,
            RecurrenceTypeEnum.Yearly => 12,
            RecurrenceTypeEnum.Bimonthly => 2,
            RecurrenceTypeEnum.Trimester => 3,
            RecurrenceTypeEnum.Semester => 6,
            _ => 0
        };
    }

    /// <summary>
    /// Applies only when the line has its own reference date. That date's day is placed in the
    /// month of dateBase and clamped to the month length, so day 31 in a 30-day month becomes day
    /// 30. For a monthly line with reference day 10, the window runs from day 10 of the previous
    /// month to day 9 of the dateBase month, overwriting the window set at creation.
    /// </summary>
    private static void SetReferenceDatesByLineReference(InstallmentProvisionDto provision, DateTime dateBase)
    {
        if (provision.ReferenceDate <= DateTime.MinValue)
            return;

        var daysInMonth = DateTime.DaysInMonth(dateBase.Year, dateBase.Month);
        var referenceDay = Math.Min(provision.ReferenceDate.Day, daysInMonth);
        var referenceDateBase = new DateTime(dateBase.Year, dateBase.Month, referenceDay);
        var referenceInitialDate = referenceDateBase.AddMonths(-GetRecurrenceMonths(provision.RecurrenceTypeEnum));

        provision.ReferenceDateInitial = referenceInitialDate.Date;
        provision.ReferenceDateFinal = referenceDateBase.AddDays(-1).Date;
    }

    private static int GetRecurrenceMonths(RecurrenceTypeEnum recurrenceType)
    {
        return recurrenceType switch
        {
            RecurrenceTypeEnum.Yearly => 12,
            RecurrenceTypeEnum.Bimonthly => 2,
            RecurrenceTypeEnum.Trimester => 3,
            RecurrenceTypeEnum.Semester => 6,
            _ => 1
        };
    }
    
    /// <summary>
    /// Only calculation-script provisions are touched. The calculation type is loaded and its query
    /// run with the contract, line, due date and reference window; the result replaces DocTotal and
    /// fills both expression fields.
    /// </summary>
    private void SetCalculationScriptTotal(InstallmentProvisionDto provision)
    {
        if (!provision.IsCalculationScript())
            return;
        
        var calculationType = _calculationTypeQueryService.Get(provision.CalculationTypeId);
        var columnQuery = new CalculationTypeQueryColumn
        {
            ContractId = provision.ContractId,
            ContractLineId = provision.ContractLineId,
            DueDate = provision.DueDate,
            InitialReferenceDate = provision.ReferenceDateInitial,
            FinalReferenceDate = provision.ReferenceDateFinal
        };

        var queryResult = _calculationTypeQueryService.ExecuteQuery(columnQuery, calculationType);

        provision.DocTotal = queryResult.Total;
        provision.Expression = calculationType.Query;
        provision.ExpressionFinal = queryResult.QueryFinal;
    }
}
