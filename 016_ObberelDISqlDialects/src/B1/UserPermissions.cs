namespace Obberel.DI.B1.UserPermissions
{
    /// <summary>
    /// The access a user has to a feature of the ERP: none, read only or full. A request to look
    /// at something is a ReadOnly check, a request to change it a Full check. Callers name the
    /// levels in several ways; the synonyms share the value of the level they name.
    /// </summary>
    public enum PermissionType
    {
        None = 0,
        ReadOnly = 1,
        Full = 2,
        Access = ReadOnly,
        Accessible = ReadOnly,
        Add = Full,
        Adding = Full,
        Allow = Full,
        AuthorizationAllowed = Full,
        Authorized = Full,
        CREATE = Full,
        Changing = Full,
        Create = Full,
        DataBase = Full,
        Delete = Full,
        Edit = Full,
        Execute = Full,
        Find = ReadOnly,
        FullControl = Full,
        Grant = Full,
        Include = Full,
        Included = Full,
        Insert = Full,
        Move = Full,
        NoGrant = None,
        OnlyRead = ReadOnly,
        Open = ReadOnly,
        READ = ReadOnly,
        Read = ReadOnly,
        Required = Full,
        RequiredToSave = Full,
        Search = ReadOnly,
        Select = ReadOnly,
        Show = ReadOnly,
        Update = Full,
        Use = ReadOnly,
        View = ReadOnly,
        Write = Full,
        bo_Remove = None,
        cGet = ReadOnly,
        eUpdate = Full,
        ptAdd = Full,
        ptFind = ReadOnly,
        ptFullPermission = Full,
        ptView = ReadOnly,
        ptWrite = Full,
    }
}
