namespace ContractOne.Domain.Sbo.Documents;

/// <summary>
/// Repository of the withholding tax rows of a document (DocumentWithholdingTax). Its callers call no member of it.
/// </summary>
public interface IDocumentWithholdingTaxRepository
{
}
