/*
 * Maps one node of the OUPT permission tree, keyed by AbsId, with an in-memory Children list that
 * PermissionSbo walks to register nested nodes. Options and IsItem are also offered as enums
 * through unmapped conversion properties.
 */
using ContractOne.Common.Sbo;
using System.Collections.Generic;
using ContractOne.Domain.Enums;
using LinqToDB.Mapping;

namespace ContractOne.Domain.BusinessOne.UserPermissions
{
    [Table(Name = "OUPT")]
    public class UserAuthorizationTree
    {
        /// <summary>
        /// Starts with an empty Children list so recursive walks can test and iterate it without a
        /// null check.
        /// </summary>
        public UserAuthorizationTree()
        {
            Children = new List<UserAuthorizationTree>();
        }

        public List<UserAuthorizationTree> Children { get; set; }

        [Column(IsPrimaryKey = true)]
        public string AbsId { get; set; }

        [Column()]
        public string Name { get; set; }

        [Column()]
        public int Options { get; set; }

        /// <summary>
        /// Holds the parent node's AbsId; PermissionSbo overwrites it for every child with its
        /// parent's AbsId before adding.
        /// </summary>
        [Column()]
        public string FathId { get; set; }

        [Column()]
        public int VisOrder { get; set; }
    
        [Column()]
        public int Levels { get; set; }

        [Column()]
        public string IsItem { get; set; }

        [Column()]
        public int Action { get; set; }

        [NotColumn]
        public OptionsType OptionsTypeEnum
        {
            // A plain int cast, so numbers outside OptionsType's named values pass through
            // unchanged.
            get { return (OptionsType)Options; }
            set { Options = (int)value; }
        }

        [NotColumn]
        public eYesNo IsItemEnum
        {
            get { return YesNoClass.ToYesNoEnum(IsItem); }
            set { IsItem = YesNoClass.ToYesNoString(value); }
        }
    }
}
