using SAPbobsCOM;

namespace ContractOne.Domain.Enums
{
    /// <summary>
    /// The ERP object types the domain opens through the DI API; each has the number the DI API
    /// gives the same object.
    /// </summary>
    public enum ObjectType
    {
        oOrders = (int)BoObjectTypes.oOrders,
        oPurchaseInvoices = (int)BoObjectTypes.oPurchaseInvoices,
        oPurchaseOrders = (int)BoObjectTypes.oPurchaseOrders,
        oQuotations = (int)BoObjectTypes.oQuotations,
        oJournalEntries = (int)BoObjectTypes.oJournalEntries,
        oDrafts = (int)BoObjectTypes.oDrafts,
        oPurchaseDownPayments = (int)BoObjectTypes.oPurchaseDownPayments,
        oRecordset = (int)BoObjectTypes.BoRecordset,
        oPurchaseQuotations = (int)BoObjectTypes.oPurchaseQuotations,
        oPurchaseRequest = (int)BoObjectTypes.oPurchaseRequest,
        // the purchase order, as the web API's purchase documents name it
        Pedido = oPurchaseOrders
    }

    /// <summary>
    /// The document object types the contract reads back from the ERP, numbered as the DI API.
    /// </summary>
    public enum BoObjectTypesEnum
    {
        oOrders = (int)BoObjectTypes.oOrders,
        oPurchaseOrders = (int)BoObjectTypes.oPurchaseOrders,
        oQuotations = (int)BoObjectTypes.oQuotations,
        oPurchaseQuotations = (int)BoObjectTypes.oPurchaseQuotations,
        oPurchaseRequest = (int)BoObjectTypes.oPurchaseRequest
    }
}
