/*
 * Withholding tax line: a WTCode, a Doc1LineNum line number and two decimal amounts.
 */
namespace ContractOne.Common.Sbo.MarketingDocuments
{
	public interface IMarketingDocumentWithholdingTaxLine
	{
		int Doc1LineNum { get; set; }
		string WTCode { get; set; }
		decimal TaxableAmount { get; set; }
		decimal WTAmount { get; set; }
	}
}
