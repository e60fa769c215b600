/*
 * Service contract for measurement lines: basic persistence, copying data from a contract line,
 * discounts, gross-up fields from a billing calculation, reference dates, user fields, and the
 * price-guarantee readjust check.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.UserFieldsDoc;
using ContractOne.Common.Sbo;

namespace ContractOne.Domain.Measurements.MeasurementLines;

public interface IMeasurementLineService
{
    MeasurementLine? Get(int id);

    List<MeasurementLine> GetByMeasurementId(int measurementId);

    void Add(MeasurementLine measurementLine);

    void Update(MeasurementLine measurementLine);

    void FillMsrLineByContractLine(MeasurementLine msrLine, ContractLine contractLine);

    void FillMsrLineOcrCode(MeasurementLine msrLine, Contract contract, ContractLine contractLine);

    void AddDiscountInMeasurement(MeasurementLine msrLine, decimal discPercent);

    void SetGrossUpFields(MeasurementLine msrLine, BillingCalculationProcess billCalcProcess);

    /// <summary>
    /// Both reference dates are nullable, as in IMeasurementService.SetReferenceInitialAndFinal,
    /// which takes the same pair for a whole measurement.
    /// </summary>
    void SetReferenceInitialAndFinal(MeasurementLine msrLine, DateTime? referenceDateInitial,
        DateTime? referenceDateFinal);

    decimal GetTotalToNotDeduceFromMsrLines(int measurementId);

    void FillUserFieldsTemp(MeasurementLine measurementLine, eYesNo existOnSap);

    /// <summary>
    /// Looks up by measurement line id, with the same eYesNo existOnSap flag that
    /// FillUserFieldsTemp takes.
    /// </summary>
    List<UserFieldD> GetUserFieldsWithValue(int measurementLineId, eYesNo existOnSap);

    bool IsNecessaryReadjustToPriceGuarantee(MeasurementLine measurementLine);
}
