using System;
using ContractOne.Common.Sbo.Documents;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.Documents;

/// <summary>
/// One reference of a document to another document. The table name is the type suffix followed by
/// "21".
/// </summary>
public class DocumentReferenceInformation
{
    [NotColumn]
    public eDocObjectType DocObjectTypeEnum
    {
        get => (eDocObjectType)ObjType;
        set => ObjType = (int)value;
    }

    /// <summary>
    /// The object type of the referenced document.
    /// </summary>
    [NotColumn]
    public eDocObjectType RefObjTypeEnum
    {
        get => (eDocObjectType)RefObjType;
        set => RefObjType = (int)value;
    }

    [Column]
    public int DocEntry { get; set; }

    [Column]
    public int ObjType { get; set; }

    [Column]
    public int LogInstanc { get; set; }

    [Column]
    public int RefType { get; set; }

    [Column]
    public int LineNum { get; set; }

    [Column]
    public int RefDocEntr { get; set; }

    [Column]
    public int RefDocNum { get; set; }

    [Column]
    public int RefObjType { get; set; }

    [Column]
    public string AccessKey { get; set; }

    [Column]
    public DateTime? IssueDate { get; set; }

    [Column]
    public string IssuerCNPJ { get; set; }

    [Column]
    public string IssuerCode { get; set; }

    [Column]
    public string Model { get; set; }

    [Column]
    public string Series { get; set; }

    [Column]
    public int Number { get; set; }

    [Column]
    public string RefAccKey { get; set; }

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
