namespace ContractOne.Domain.BusinessOne.UserPermissions
{
    /// <summary>
    /// Permission access levels. The values are stored, so their numbers must not change.
    /// </summary>
    public enum PermissionType
    {
        None = 0,
        Various = 1,
        Full = 2,
        ReadOnly = 3,
        UndifinedType = 4,
        // the web API's controllers ask for these as a full permission
        Add = Full,
        Insert = Full,
        AuthorizationAllowed = Full,
    }
}
