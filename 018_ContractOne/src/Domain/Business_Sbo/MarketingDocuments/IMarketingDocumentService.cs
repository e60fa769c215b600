/*
 * Declares a writer that renders a marketing document as XML into a StringBuilder that the caller
 * supplies. Each Set method takes that builder plus the data for one section and returns the
 * service, so calls can be chained on the same builder. CreateDocumentXmlFile instead takes the
 * whole document and returns a string. The interface itself fixes no order for the calls.
 */
using System.Text;

namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public interface IMarketingDocumentService
    {
        /// <summary>
        /// Takes the whole document in one call, unlike the section methods, which write into a
        /// StringBuilder owned by the caller.
        /// </summary>
        string CreateDocumentXmlFile(IMarketingDocument document);

        /// <summary>
        /// The header and footer are separate calls: the header takes the document, the footer only
        /// the builder.
        /// </summary>
        IMarketingDocumentService SetDocumentXmlHeader(StringBuilder stringBuilder, IMarketingDocument document);

        IMarketingDocumentService SetDocumentXmlFooter(StringBuilder stringBuilder);

        IMarketingDocumentService SetDocument(StringBuilder stringBuilder, IMarketingDocument document);

        IMarketingDocumentService SetDocumentLines(StringBuilder stringBuilder, List<IMarketingDocumentLine> docLines);

        IMarketingDocumentService SetUserFields(StringBuilder stringBuilder, List<IMarketingDocumentUserField> userFields);

        IMarketingDocumentService SetDownPaymentsToDraw(StringBuilder stringBuilder, List<IMarketingDocumentDownPayment> downPayments);
        
        // Tax Extension
        IMarketingDocumentService SetTaxExtension(StringBuilder stringBuilder, IMarketingDocumentTaxExtension taxExtension);

        // Withholding Tax Lines
        IMarketingDocumentService SetWithholdingTaxLines(StringBuilder stringBuilder, List<IMarketingDocumentWithholdingTaxLine> withholdingTaxLines);

        // Serial Numbers
        IMarketingDocumentService SetSerialNumbers(StringBuilder stringBuilder, List<IMarketingDocumentSerialNumber> serialNumbers);

        // Batch Numbers
        IMarketingDocumentService SetBatchNumbers(StringBuilder stringBuilder, List<IMarketingDocumentBatchNumber> batchNumbers);
    }
}
