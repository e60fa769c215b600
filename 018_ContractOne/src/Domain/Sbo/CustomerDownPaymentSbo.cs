using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo
{
    /// <summary>
    /// The ERP's customer down payment header (ODPI): a document is in foreign currency when its
    /// DocTotalFC is not zero.
    /// </summary>
    [Table("ODPI")]
    public class CustomerDownPaymentSbo
    {
        [Column, PrimaryKey]
        public int DocEntry { get; set; }

        [Column]
        public decimal DocTotalFC { get; set; }
    }
}
