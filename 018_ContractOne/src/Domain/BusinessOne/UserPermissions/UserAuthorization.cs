/*
 * Maps one row of the USR3 table: a user's permission for one permission id, keyed by user link
 * and permission id together. The permission string is also exposed as a PermissionType.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.BusinessOne.UserPermissions
{
    [Table(Name = "USR3")]
    public class UserAuthorization
    {
        [Column(IsPrimaryKey = true)]
        public int UserLink { get; set; }

        [Column(IsPrimaryKey = true)]
        public string PermId { get; set; }

        [Column()]
        public string Permission { get; set; }

        /// <summary>
        /// Not stored: reads and writes Permission through PermissionTypeClass conversions, so
        /// setting it changes the mapped column.
        /// </summary>
        [NotColumn]
        public PermissionType PermissionEnum
        {
            get { return PermissionTypeClass.ToPermEnum(Permission); }
            set { Permission = PermissionTypeClass.ToPermString(value); }
        }


    }
}
