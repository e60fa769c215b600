using ContractOne.Domain.Contracts;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Builds, unsaved, the ERP purchase order of a measurement.
    /// </summary>
    public interface IMeasurementPurchaseOrderService
    {
        SAPbobsCOM.Documents CreatePurchaseOrder(Contract contract, SAPbobsCOM.Documents docSbo = null, Measurement _measurement = null);
    }
}
