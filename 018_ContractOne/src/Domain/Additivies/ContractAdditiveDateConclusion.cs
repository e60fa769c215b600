/*
 * Records one date change for a contract additive (linked by ContractAdditiveId), keeping old and
 * new values for two date pairs.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Additivies;

[Table(Name = "IV_C1_ContractAdditiveDateConclusion")]
public class ContractAdditiveDateConclusion
{
    [Column (IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; } 
    
    [Column]
    public int ContractAdditiveId { get; set; } 
    
    /// <summary>
    /// NewDate pairs with OldDate, and NewDateEnd pairs with OldDateEnd.
    /// </summary>
    [Column]
    public DateTime NewDate { get; set; } 
    
    [Column]
    public DateTime OldDate { get; set; } 
    
    [Column]
    public DateTime OldDateEnd { get; set; } 
    
    [Column]
    public DateTime NewDateEnd { get; set; } 
    
    
}
