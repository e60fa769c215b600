/*
 * Declares operations that build measurement line items and apply item changes to a measurement
 * line within its contract and measurement.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.ContractLineItems;
using ContractOne.DI.Contracts.Measurements.MeasurementLineItems;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts.Measurements.Services;

public interface IMeasurementLineItemService
{
    /// <summary>
    /// If installment is omitted, it is null, so callers without an installment can still change
    /// the lines.
    /// </summary>
    void ChangeMeasurementLines(Contract contract, Measurement measurement, MeasurementLine msrLine, List<MeasurementLineItem> lineItems, Installment installment = null);
    /// <summary>
    /// There are two overloads with the same name. This one builds items from contract line items,
    /// and the next builds them from measurement lines.
    /// </summary>
    List<MeasurementLineItem> CreateMsrLineItens(List<ContractLineItem> contractLineItems);
    List<MeasurementLineItem> CreateMsrLineItens(List<MeasurementLine> measurementLines);
}
