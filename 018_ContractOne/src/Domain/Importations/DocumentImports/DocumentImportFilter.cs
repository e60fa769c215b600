/*
 * Search criteria for document imports: alternative number, optional status, and a date range the
 * validator checks.
 */
namespace ContractOne.Domain.Importations.DocumentImports;

public class DocumentImportFilter
{
    public string                 AlternativeNumber { get; set; }
    public ImportStatusEnum?      Status            { get; set; }
    public DateTime               StartDate         { get; set; }
    public DateTime               EndDate           { get; set; }
}
