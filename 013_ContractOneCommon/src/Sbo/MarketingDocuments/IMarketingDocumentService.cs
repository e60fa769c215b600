/*
 * Contract for building a document's XML text. CreateDocumentXmlFile takes a whole
 * IMarketingDocument and returns the text as a string. Each Set method takes a caller-owned
 * StringBuilder and returns the service, so calls can chain on one builder.
 */
using System.Collections.Generic;
using System.Text;

namespace ContractOne.Common.Sbo.MarketingDocuments
{
	public interface IMarketingDocumentService
	{
		string CreateDocumentXmlFile(IMarketingDocument document);
		IMarketingDocumentService SetDocumentXmlHeader(StringBuilder stringBuilder, IMarketingDocument document);
		IMarketingDocumentService SetDocumentXmlFooter(StringBuilder stringBuilder);
		IMarketingDocumentService SetDocument(StringBuilder stringBuilder, IMarketingDocument document);
		/// <summary>
		/// The line, user-field, down-payment, tax, withholding, serial and batch setters each take
		/// one child collection or object of IMarketingDocument.
		/// </summary>
		IMarketingDocumentService SetDocumentLines(StringBuilder stringBuilder, List<IMarketingDocumentLine> docLines);
		IMarketingDocumentService SetUserFields(StringBuilder stringBuilder, List<IMarketingDocumentUserField> userFields);
		IMarketingDocumentService SetDownPaymentsToDraw(StringBuilder stringBuilder, List<IMarketingDocumentDownPayment> downPayments);
		IMarketingDocumentService SetTaxExtension(StringBuilder stringBuilder, IMarketingDocumentTaxExtension taxExtension);
		IMarketingDocumentService SetWithholdingTaxLines(StringBuilder stringBuilder, List<IMarketingDocumentWithholdingTaxLine> withholdingTaxLines);
		IMarketingDocumentService SetSerialNumbers(StringBuilder stringBuilder, List<IMarketingDocumentSerialNumber> serialNumbers);
		IMarketingDocumentService SetBatchNumbers(StringBuilder stringBuilder, List<IMarketingDocumentBatchNumber> batchNumbers);
	}
}
