/*
 * Maps the IV_C1_TypeDocument table for LinqToDB: an identity key set by the database, a
 * description and a draft document id.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Settings.TypesDocuments
{
    [Table("IV_C1_TypeDocument")]
    public class TypeDocument
    {
        [PrimaryKey, Identity]
        public int Id { get; set; }

        [Column("Description")]
        public string Description { get; set; }

        [Column("DraftDocumentId")]
        public int DraftDocumentId { get; set; }

        
    }
}
