using System.Collections.Generic;

namespace Obberel.UI.Permissions
{
    /// <summary>
    /// Whether an entry of the permission tree can be authorized by itself (Enabled), like the
    /// entries of its branch (EnabledSameHierarchy), or only groups others (NotSet).
    /// </summary>
    public enum OptionsType
    {
        NotSet = 0,
        Enabled = 1,
        EnabledSameHierarchy = 2,
    }

    /// <summary>An entry of the add-on's permission tree (key, name) with the entries under it.</summary>
    public class UserAutorizationTree
    {
        public string AbsId { get; set; }
        public string Name { get; set; }
        public OptionsType Options { get; set; }
        public List<UserAutorizationTree> Children { get; set; } = new List<UserAutorizationTree>();
    }
}
