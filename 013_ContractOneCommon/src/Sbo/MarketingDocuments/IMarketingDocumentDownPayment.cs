/*
 * Down payment referenced by DocEntry, with two decimal amounts to draw.
 */
namespace ContractOne.Common.Sbo.MarketingDocuments
{
	public interface IMarketingDocumentDownPayment
	{
		int DocEntry { get; set; }
		decimal AmountToDraw { get; set; }
		decimal AmountToDrawFC { get; set; }
	}
}
