/*
 * Carries the result of a provisioned sales order: its document entry and pre-invoice status.
 */
using ContractOne.DI.Contracts.Billings.Domain;

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision
{
    public interface IOrderProvisionReturn
    {
        #region PROPERTIES
        int DocEntry { get; }
        PreInvoiceStatusEnum PreInvoiceStatus { get; }
        #endregion
    }
}
