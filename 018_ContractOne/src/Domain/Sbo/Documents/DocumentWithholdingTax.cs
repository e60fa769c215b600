using ContractOne.Common.Sbo.Documents;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.Documents;

/// <summary>
/// Withholding tax rows of a document. The table name is the type suffix followed by "5".
/// </summary>
public class DocumentWithholdingTax
{
    /// <summary>
    /// Typed view over Category ("P" payment, "I" invoice).
    /// </summary>
    [NotColumn]
    public WTCategoryEnum CategoryEnum
    {
        get => Category.ToCatEnum();
        set => Category = value.ToCatString();
    }

    [Column]
    public int AbsEntry { get; set; }

    [Column]
    public string WTCode { get; set; }

    [Column]
    public decimal Rate { get; set; }

    [Column]
    public decimal TaxbleAmnt { get; set; }

    [Column]
    public decimal WTAmount { get; set; }

    [Column]
    public string Category { get; set; }

    [Column]
    public int LineNum { get; set; }

    [Column]
    public int Doc1LineNo { get; set; }

    /// <summary>
    /// Same mapping rule as the other document parts: call it before querying, with the object type
    /// of the header.
    /// </summary>
    public static void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, eDocObjectType eDocObjectType)
    {
        fluentMappingBuilder
            .Entity<DocumentWithholdingTax>()
            .HasTableName(DocObjectType.GetTableNameSufix(eDocObjectType) + "5");

        fluentMappingBuilder.Build();
    }
}
