/*
 * Maps one down-payment-to-draw row with LinqToDB. DocEntry and ObjType hold a document key and
 * kind, and the Bs columns hold the date, due date, name and comments of another document.
 * DocObjectTypeEnum is a cast view over ObjType. The table is chosen per document kind by
 * DefineMappingScheme, so it has to be configured before use, like the other document tables.
 */
using System;
using ContractOne.Common.Sbo.Documents;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.Documents;

public class DocumentDownPaymentsToDraw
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
    public int BaseAbs { get; set; }
    
    [Column]
    public decimal DrawnSum { get; set; }
    
    [Column]
    public decimal ApplDrawn { get; set; }
    
    [Column]
    public int BaseDocNum { get; set; }
    
    [Column]
    public DateTime BsDocDate { get; set; }
    
    [Column]
    public DateTime BsDueDate { get; set; }
    
    [Column]
    public string BsCardName { get; set; }
    
    [Column]
    public string BsComments { get; set; }

    [Column]
    public string Posted { get; set; }
    
    public static void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, eDocObjectType eDocObjectType)
    {
        // The suffix is followed by "9" with no prefix. For example, a suffix ABC gives ABC9.
        fluentMappingBuilder
            .Entity<DocumentDownPaymentsToDraw>()
            .HasTableName(DocObjectType.GetTableNameSufix(eDocObjectType) + "9");

        // Without Build, the table name set above is not applied.
        fluentMappingBuilder.Build();
    }
}
