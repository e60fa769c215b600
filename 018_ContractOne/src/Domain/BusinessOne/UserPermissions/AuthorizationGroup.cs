/*
 * LinqToDB maps this class to the OUGR table, and GroupId is the primary key; the other columns
 * are plain strings plus the integer TPLId.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.BusinessOne.UserPermissions;

[Table(Name = "OUGR")]
public class AuthorizationGroup
{
    [Column(IsPrimaryKey = true)]
    public string GroupId { get; set; }

    [Column]
    public string GroupName { get; set; }

    [Column]
    public string GroupDec { get; set; }

    [Column]
    public string Allowences { get; set; }

    [Column]
    public int TPLId { get; set; }
}
