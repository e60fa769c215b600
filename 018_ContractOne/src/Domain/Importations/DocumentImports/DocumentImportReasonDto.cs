/*
 * Reason shape for callers: ReasonType as an enum, without InnerMessage or CodeReason.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Importations.DocumentImports;

public class DocumentImportReasonDto
{
    public int Id { get; set; }

    public DateTime DateCreate { get; set; }

    public int DocumentImportId { get; set; }

    public string Message { get; set; }

    public ReasonTypeEnum ReasonType { get; set; }
}
