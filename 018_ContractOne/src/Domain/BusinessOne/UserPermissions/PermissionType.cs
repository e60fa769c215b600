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
    }
}
