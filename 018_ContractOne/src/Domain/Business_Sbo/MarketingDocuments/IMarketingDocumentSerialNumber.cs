namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    /// <summary>
    /// Serial number for a document line; BaseLineNumber ties it to the line.
    /// </summary>
    public interface IMarketingDocumentSerialNumber
    {
        int BaseLineNumber { get; set; }

        int SystemSerialNumber { get; set; }

        string InternalSerialNumber { get; set; }
    }
}
