using ContractOne.Common.Sbo.Documents;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.Documents;

/// <summary>
/// One reference of a document to another document. The table name is the type suffix followed by
/// "21".
/// </summary>
public class DocumentReferenceInformation
{
    [Column]
    public int DocEntry { get; set; }

    [Column]
    public int LineNum { get; set; }

    [Column]
    public int ObjectType { get; set; }

    [Column]
    public int RefDocEntr { get; set; }

    [Column]
    public int RefDocNum { get; set; }

    [Column]
    public int RefObjType { get; set; }

    /// <summary>
    /// Same mapping rule as the other document parts: call it before querying, with the object type
    /// of the header.
    /// </summary>
    public static void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, eDocObjectType eDocObjectType)
    {
        fluentMappingBuilder
            .Entity<DocumentReferenceInformation>()
            .HasTableName(DocObjectType.GetTableNameSufix(eDocObjectType) + "21");

        fluentMappingBuilder.Build();
    }
}
