/*
 * Maps one row of IV_C1_ReturnBilling, which records which billing of which contract was returned,
 * its SAP document entry and total, the user and the time.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Billings.ReturnBillings;

[Table(Name = "IV_C1_ReturnBilling")]
public class ReturnBilling
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public int ContractId { get; set; }
    
    [Column]
    public int BillingId { get; set; }

    [Column]
    public string UserName { get; set; }

    [Column]
    public int DocEntry { get; set; }

    [Column]
    public DateTime DateAdd { get; set; }

    [Column]
    public decimal DocTotal { get; set; }
}
