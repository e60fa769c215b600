/*
 * Holds one document line keyed by DocEntry and LineNum, with base and target links, item,
 * quantities, price, currency, project and free text. The link fields and amounts are nullable, so
 * an unlinked or unpriced line carries null rather than zero.
 */
namespace ContractOne.Domain.Sbo.Documents;

public class DocumentLine
{
    public int DocEntry { get; set; }
    public int LineNum { get; set; }
    public int? TargetType { get; set; }
    public int? TrgetEntry { get; set; }
    public string BaseRef { get; set; }
    public int? BaseType { get; set; }
    public int? BaseEntry { get; set; }
    public int? BaseLine { get; set; }
    public string LineStatus { get; set; }
    public string ItemCode { get; set; }
    public string Dscription { get; set; }
    public decimal? Quantity { get; set; }
    public DateTime? ShipDate { get; set; }
    public decimal? OpenQty { get; set; }
    public decimal? Price { get; set; }
    public string Currency { get; set; }
    public string OcrCode { get; set; }
    public string Project { get; set; }
    public string FreeText { get; set; }

    public DocumentLine()
    {
    }
}
