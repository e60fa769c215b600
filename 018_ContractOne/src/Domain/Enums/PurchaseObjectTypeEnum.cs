namespace ContractOne.Domain.Enums
{
    /// <summary>
    /// Values are SAP Business One object type codes, so they must keep these numbers. No member is
    /// 0, so the default value is not a named member.
    /// </summary>
    public enum PurchaseObjectTypeEnum
    {
        oPurchaseOrders = 22,
        oPurchaseRequest = 1470000113,
        oPurchaseInvoices = 18,
        oDraft = 112,
        oPurchaseDownPayments = 204,
        oQuotations = 23,
        oOrders = 17,
        oPurchaseQuotations = 540000006,
        PURCHASE_ORDER = oPurchaseOrders,
        // the types whose approval templates the approval repository switches by SQL: the purchase invoice, and the
        // add-on's own contract and (service) measurement documents, by their ObjectTypeDocumentEnum codes
        PurchaseInvoice = oPurchaseInvoices,
        Contract = ObjectTypeDocumentEnum.Contract,
        Service = ObjectTypeDocumentEnum.Measurement
    }
}
