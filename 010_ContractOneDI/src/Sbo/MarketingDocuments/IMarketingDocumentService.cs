/*
 * Builds a marketing document's XML text in a StringBuilder. Every Set method takes the builder
 * and returns the service, so calls can be chained while writing into one shared buffer.
 * CreateDocumentXmlFile takes the whole document and returns a string. Each collection setter
 * receives the matching list or object from IMarketingDocument.
 */
using System.Collections.Generic;
using System.Text;

namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public interface IMarketingDocumentService
    {
        string CreateDocumentXmlFile(IMarketingDocument document);
        IMarketingDocumentService SetDocumentXmlHeader(StringBuilder stringBuilder, IMarketingDocument document);
        /// <summary>
        /// The footer setter takes no document, only the builder to write into.
        /// </summary>
        IMarketingDocumentService SetDocumentXmlFooter(StringBuilder stringBuilder);
        IMarketingDocumentService SetDocument(StringBuilder stringBuilder, IMarketingDocument document);
        IMarketingDocumentService SetDocumentLines(StringBuilder stringBuilder, List<IMarketingDocumentLine> docLines);
        IMarketingDocumentService SetUserFields(StringBuilder stringBuilder, List<IMarketingDocumentUserField> userFields);
        IMarketingDocumentService SetDownPaymentsToDraw(StringBuilder stringBuilder, List<IMarketingDocumentDownPayment> downPayments);
        IMarketingDocumentService SetTaxExtension(StringBuilder stringBuilder, IMarketingDocumentTaxExtension taxExtension);
        IMarketingDocumentService SetWithholdingTaxLines(StringBuilder stringBuilder, List<IMarketingDocumentWithholdingTaxLine> withholdingTaxLines);
        IMarketingDocumentService SetSerialNumbers(StringBuilder stringBuilder, List<IMarketingDocumentSerialNumber> serialNumbers);
        IMarketingDocumentService SetBatchNumbers(StringBuilder stringBuilder, List<IMarketingDocumentBatchNumber> batchNumbers);
    }
}
