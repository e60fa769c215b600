/*
 * Logs an error message against a contract id, with DateInclusao as the time of inclusion.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Additivies;

[Table(Name = "IV_C1_ContractAdditiveMultipleAdjustmentHistoric")]
public class ContractAdditiveMultipleAdjustmentHistoric
{
    [Column (IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column]
    public int ContractId { get; set; }
    [Column]
    public string ErrorMessage { get; set; }
    [Column]
    public DateTime DateInclusao { get; set; }
}
