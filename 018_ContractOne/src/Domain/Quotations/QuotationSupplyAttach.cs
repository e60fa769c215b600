/*
 * Links an archive file, by ArchiveId, to a quotation supply and a card code; it has no behavior.
 */
namespace ContractOne.Domain.Quotations;

public class QuotationSupplyAttach
{
    public int Id { get; set; }
    public string CardCode { get; set; }
    public int QuotationSupplyId { get; set; }
    public string? FileName { get; set; }
    public string ExtensionFile { get; set; }
    public int ArchiveId { get; set; }
}
