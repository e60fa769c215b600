namespace Obberel.DI
{
    /// <summary>
    /// The database engine behind the connection. Callers name the engines in several ways; the
    /// synonyms share the value of the engine they name.
    /// </summary>
    public enum DbServerType
    {
        SqlServer2005 = 4,
        SqlServer2008 = 6,
        Hana = 9,
        HANA = Hana,
        HANADB = Hana,
        dst_HANADB = Hana,
        SQLSERVER = SqlServer2008,
        MSSQL = SqlServer2008,
        SQL2012 = SqlServer2008,
        SQL2017 = SqlServer2008,
        dst_MSSQL2012 = SqlServer2008,
        dst_MSSQL2019 = SqlServer2008,
    }

    /// <summary>
    /// Where a row stands against the database: New is inserted on Save, Modify is updated, Remove
    /// is deleted, None (read or saved) is left alone. Callers name the states in several ways;
    /// the synonyms share the value of the state they name.
    /// </summary>
    public enum eState
    {
        None = 0,
        New = 1,
        Modify = 2,
        Remove = 3,
        SELECT = None,
        Select = None,
        Unchanged = None,
        Add = New,
        Insert = New,
        Update = Modify,
        Modified = Modify,
        Delete = Remove,
        Deleted = Remove,
        Removed = Remove,
    }

    public enum eCondition
    {
        Equal = 0,
        Different,
        Greater,
        GreaterEqual,
        Less,
        LessEqual,
        Like,
        Contains,
        In,
        NotIn,
        Between,
        IsNull,
        IsNotNull,
        Equals = Equal,
        NotEqual = Different,
        GreaterOrEqual = GreaterEqual,
        LessOrEqual = LessEqual,
    }

    public enum eRelationship
    {
        And = 0,
        Or = 1,
    }

    public enum eOrder
    {
        ASC = 0,
        DESC = 1,
        Asc = ASC,
        Desc = DESC,
        Ascending = ASC,
        Descending = DESC,
    }

    /// <summary>
    /// TableField is a column of the table; the other kinds are not stored: their Value is written
    /// into the select as it is (a literal or an SQL expression) under the field's name.
    /// </summary>
    public enum eFieldType
    {
        TableField = 0,
        Int,
        Udt,
        Calculated,
        Fixed,
        Query,
        NotAlterable,
        FixedValue = Fixed,
    }

    public enum eYesNo
    {
        No = 0,
        Yes = 1,
    }
}
