/*
 * Serial number entry for a line, holding a system number and an internal string.
 */
namespace ContractOne.Common.Sbo.MarketingDocuments
{
	public interface IMarketingDocumentSerialNumber
	{
		int BaseLineNumber { get; set; }
		int SystemSerialNumber { get; set; }
		string InternalSerialNumber { get; set; }
	}
}
