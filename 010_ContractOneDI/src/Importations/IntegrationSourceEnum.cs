/*
 * Enumerates integration sources with explicit values 0 to 7, where None, at 0, is the default.
 */
namespace ContractOne.DI.Importations
{
    public enum IntegrationSourceEnum
    {
        None = 0,

        SalesQuotation = 1,
        
        PurchaseQuotation = 2,

        PurchaseOrder = 3,

        SalesOrder = 4,

        WebHook = 5,

        ContractsEntryCustomer = 6,

        ContractsEntryProvider = 7
    }
}
