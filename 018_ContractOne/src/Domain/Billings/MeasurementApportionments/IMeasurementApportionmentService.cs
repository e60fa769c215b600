/*
 * Service contract for measurement apportionments and the status enum they carry. Besides the
 * repository-style reads and writes it declares a contract-level list of apportionments allowed
 * for billing, FillLines, and two builders that take the measurement, the contract apportionment,
 * the contract, the settings, an installment sequence and a server date. The enum lists the
 * statuses an apportionment can hold.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using System.ComponentModel;

namespace ContractOne.Domain.Billings.MeasurementApportionments;

public interface IMeasurementApportionmentService
{
    MeasurementApportionment Get(int id);
    List<MeasurementApportionment> GetByIds(IEnumerable<int> ids);
    List<MeasurementApportionment> GetByBillingId(int billingId);
    /// <summary>
    /// The contract's apportionments allowed for billing.
    /// </summary>
    List<MeasurementApportionment> GetMrsAppByContractIdAndStatus(int contractId);
    bool ExistMeasurementApportionmentWaitingRelease(int measurementId);
    void Add(MeasurementApportionment measurementApportionment);
    void Update(MeasurementApportionment measurementApportionment);
    void FillLines(MeasurementApportionment measurementApportionment);
    /// <summary>
    /// Works from one measurement line and returns a new apportionment, while
    /// FillMeasurementApportionmentToAllowGroup receives an existing one and no line; serverDate
    /// comes from the caller, so records built in one pass can share a single date.
    /// </summary>
    MeasurementApportionment CreateMsrApportionmentToAllow(Measurement measurement,
                                                            MeasurementLine measurementLine,
                                                            Apportionment apportionment,
                                                            Contract contract,
                                                            Setting setting,
                                                            int installmentSequence,
                                                            DateTime serverDate);
    /// <summary>
    /// Argument order differs from CreateMsrApportionmentToAllow: installmentSequence comes before
    /// setting here.
    /// </summary>
    void FillMeasurementApportionmentToAllowGroup(MeasurementApportionment msrApportionment,
                                                   Measurement measurement,
                                                   Apportionment apportionment,
                                                   Contract contract,
                                                   int installmentSequence,
                                                   Setting setting,
                                                   DateTime serverDate);

    void UpdateToProvisionAllowedMeasurementApportionment(MeasurementApportionment measurementApportionment);
}

/// <summary>
/// Values skip 2, 4 and 6, so a stored or cast integer such as 2 names no member and Enum.IsDefined
/// returns false for it; keep the explicit numbers when adding statuses.
/// </summary>
public enum MeasurementApportionmentStatusEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Aguardando Liberação")]
    WaitingRelease = 1,

    [Description("Liberada para Faturamento")]
    BillingAllowed = 3,

    [Description("Pagamento Provisionado")]
    PaymentProvisioned = 5,

    [Description("Cancelada")]
    Canceled = 7,
}
