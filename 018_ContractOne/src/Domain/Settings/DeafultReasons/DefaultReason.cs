/*
 * Maps rows of the IV_C1_DefaultReason table for LinqToDB: an identity key set by the database, a
 * place id and the reason text.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Settings.DeafultReasons
{
    [Table("IV_C1_DefaultReason")]
    public class DefaultReason
    {
        [PrimaryKey, Identity]
        public int Id { get; set; }

        [Column("PlaceId")]
        public int PlaceId { get; set; }

        [Column("Reason")]
        public string Reason { get; set; }
    }
}
