namespace ContractOne.Domain.Sbo.Documents;

/// <summary>
/// Repository of the additional expenses of a document's lines (DocumentLinesAdditionalExpenses). Its callers call no member of it.
/// </summary>
public interface IDocumentLinesAdditionalExpensesRepository
{
}
