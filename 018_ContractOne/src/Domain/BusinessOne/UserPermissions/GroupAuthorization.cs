/*
 * Maps rows of the UGR1 table through LinqToDB; only the Permission string is stored, and
 * PermissionEnum reads and writes it through PermissionTypeClass conversions.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.BusinessOne.UserPermissions;

[Table(Name = "UGR1")]
public class GroupAuthorization
{
    [Column(IsPrimaryKey = true)]
    public short GroupLink { get; set; }

    [Column]
    public string PermId { get; set; }

    [Column]
    public string Permission { get; set; }

    /// <summary>
    /// NotColumn keeps this property out of the mapping, because the enum lives in Permission and
    /// this accessor only converts in each direction.
    /// </summary>
    [NotColumn]
    public PermissionType PermissionEnum
    {
        get => PermissionTypeClass.ToPermEnum(Permission);
        set => Permission = PermissionTypeClass.ToPermString(value);
    }
}
