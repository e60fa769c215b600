/*
 * LinqToDB maps the USR7 table, linking a UserId key to one GroupId.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.BusinessOne.UserPermissions;

[Table(Name = "USR7")]
public class GroupUserAssociation
{
    [Column(IsPrimaryKey = true)]
    public short UserId { get; set; }
    [Column]
    public short GroupId { get; set; }
}
