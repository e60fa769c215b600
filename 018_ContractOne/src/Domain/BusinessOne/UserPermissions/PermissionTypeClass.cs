namespace ContractOne.Domain.BusinessOne.UserPermissions
{
    /// <summary>
    /// The ERP stores an authorization as a one-letter code (F full, R read only, N none,
    /// V various); this turns the code into PermissionType and back. An unknown code is
    /// UndifinedType.
    /// </summary>
    public static class PermissionTypeClass
    {
        public static PermissionType ToPermEnum(string permission)
        {
            switch (permission?.Trim().ToUpperInvariant())
            {
                case "F": return PermissionType.Full;
                case "R": return PermissionType.ReadOnly;
                case "N": return PermissionType.None;
                case "V": return PermissionType.Various;
                default: return PermissionType.UndifinedType;
            }
        }

        public static string ToPermString(PermissionType permission)
        {
            switch (permission)
            {
                case PermissionType.Full: return "F";
                case PermissionType.ReadOnly: return "R";
                case PermissionType.None: return "N";
                case PermissionType.Various: return "V";
                default: return null;
            }
        }
    }
}
