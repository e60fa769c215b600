/*
 * Immutable result of provisioning a sales order, pairing the DocEntry the add returned with the
 * pre-invoice status read from the approval check.
 */
namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision
{
    using ContractOne.DI.Contracts.Billings.Domain;

    public class OrderProvisionReturn : IOrderProvisionReturn
    {
        public OrderProvisionReturn(int docEntry, PreInvoiceStatusEnum preInvoiceStatus)
        {
            DocEntry = docEntry;
            PreInvoiceStatus = preInvoiceStatus;
        }

        public int DocEntry { get; }

        public PreInvoiceStatusEnum PreInvoiceStatus { get; }
    }
}
