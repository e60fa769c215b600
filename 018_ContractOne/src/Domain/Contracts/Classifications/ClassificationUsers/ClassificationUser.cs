/*
 * Maps IV_C1_ClassificationUser rows; each links one classification id to one user code and has a
 * database-generated identity key.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.Classifications.ClassificationUsers;

[Table(Name = "IV_C1_ClassificationUser")]
public class ClassificationUser
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public int ClassificationId { get; set; }

    [Column]
    public string UserCode { get; set; }
}
