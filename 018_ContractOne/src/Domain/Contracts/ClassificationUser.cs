/*
 * Maps one row linking a classification to a user code, keyed by a database-generated identity Id.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts;
[Table(Name = "IV_C1_ClassificationUser")]
public class ClassificationUser
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column] 
    public int ClassificationId { get; set; }
    [Column]
    public string? UserCode { get; set; }
}
