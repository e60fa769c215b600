namespace ContractOne.Domain.Sbo.Documents;

/// <summary>
/// Repository of the tax amounts of a document (DocumentTaxAmount). Its callers call no member of it.
/// </summary>
public interface IDocumentTaxAmountRepository
{
}
