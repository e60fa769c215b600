using ContractOne.Common.Sbo.Documents;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.Documents;

/// <summary>
/// Additional expenses of the document lines. The table name is the type suffix followed by "2".
/// </summary>
public class DocumentLinesAdditionalExpenses
{
    [NotColumn]
    public eDocObjectType DocObjectTypeEnum
    {
        get => (eDocObjectType)ObjType;
        set => ObjType = (int)value;
    }

    [Column]
    public int DocEntry { get; set; }

    [Column]
    public int ObjType { get; set; }

    [Column]
    public int LineNum { get; set; }

    [Column]
    public int ExpnsCode { get; set; }

    [Column]
    public decimal LineTotal { get; set; }

    [Column]
    public int BaseGroup { get; set; }

    [Column]
    public string TaxCode { get; set; }

    /// <summary>
    /// Same mapping rule as the other document parts: call it before querying, with the object type
    /// of the header.
    /// </summary>
    public static void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, eDocObjectType eDocObjectType)
    {
        fluentMappingBuilder
            .Entity<DocumentLinesAdditionalExpenses>()
            .HasTableName(DocObjectType.GetTableNameSufix(eDocObjectType) + "2");

        fluentMappingBuilder.Build();
    }
}
