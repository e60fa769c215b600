/*
 * Maps one additional-expense row with LinqToDB. DocEntry and ObjType hold a document key and
 * kind, while the Base columns hold another document's entry, kind, reference and line. The two
 * enum properties are cast views over ObjType and BaseType. The table name is not fixed by an
 * attribute: DefineMappingScheme sets it per document kind, as Document does.
 */
using ContractOne.Common.Sbo.Documents;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.Documents;

public class DocumentAdditionalExpenses
{
    [NotColumn]
    public eDocObjectType DocObjectTypeEnum
    {
        // Writing either enum property stores the member's number in its int column, so the int
        // and the enum never disagree.
        get => (eDocObjectType)ObjType;
        set => ObjType = (int)value;
    }
    
    [NotColumn]
    public eDocObjectType BaseTypeEnum
    {
        get => (eDocObjectType)BaseType;
        set => BaseType = (int)value;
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
    public string TaxCode { get; set; }
    
    [Column]
    public decimal LineTotal { get; set; }
    
    [Column]
    public int BaseAbsEnt { get; set; }
    
    [Column]
    public int BaseType { get; set; }
    
    [Column]
    public int BaseRef { get; set; }
    
    [Column]
    public int BaseLnNum { get; set; }
    
    public static void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, eDocObjectType eDocObjectType)
    {
        // Unlike the header, there is no "O" prefix: the suffix comes first and "13" follows. For
        // example, a suffix ABC gives ABC13.
        fluentMappingBuilder
            .Entity<DocumentAdditionalExpenses>()
            .HasTableName(DocObjectType.GetTableNameSufix(eDocObjectType) + "13");

        fluentMappingBuilder.Build();
    }
}
