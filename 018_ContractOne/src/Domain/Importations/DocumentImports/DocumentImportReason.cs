/*
 * Maps one reason row attached to a document import, linked through DocumentImportId, to
 * IV_C1_DocumentImportReason.
 */
using ContractOne.Domain.Enums;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Importations.DocumentImports;

[Table(Name = "IV_C1_DocumentImportReason")]
public class DocumentImportReason
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public DateTime DateCreate { get; set; }

    [Column]
    public int DocumentImportId { get; set; }

    [Column]
    public string Message { get; set; }

    [Column]
    public string InnerMessage { get; set; }

    [Column]
    public int ReasonType { get; set; }

    [Column]
    public string CodeReason { get; set; }

    /// <summary>
    /// Wraps the ReasonType column despite its LogTypeEnum name; a plain cast, with no range check.
    /// </summary>
    [NotColumn]
    public ReasonTypeEnum LogTypeEnum
    {
        get => (ReasonTypeEnum) ReasonType;
        set => ReasonType = (int) value;
    }
}
