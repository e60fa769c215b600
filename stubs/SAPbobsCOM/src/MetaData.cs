// Stand-in for the ERP's DI API (SAPbobsCOM), written from its callers: user tables, fields and objects.
namespace SAPbobsCOM
{
    public interface UserTablesMD
    {
        int Add();
        int Update();
        int Remove();
        bool GetByKey(string tableName);
        string TableName { get; set; }
        string TableDescription { get; set; }
        BoUTBTableType TableType { get; set; }
    }

    public interface ValidValuesMD : DiLines
    {
        string Value { get; set; }
        string Description { get; set; }
        void Delete();
    }

    public interface UserFieldsMD
    {
        int Add();
        int Update();
        int Remove();
        bool GetByKey(string tableName, int fieldId);
        string TableName { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        BoFieldTypes Type { get; set; }
        BoFldSubTypes SubType { get; set; }
        int EditSize { get; set; }
        string DefaultValue { get; set; }
        BoYesNoEnum Mandatory { get; set; }
        string LinkedTable { get; set; }
        string LinkedUDO { get; set; }
        ValidValuesMD ValidValues { get; }
    }

    /// <summary>
    /// SAPbobsCOM names this collection and the two below UserObjectMD_ChildTables,
    /// UserObjectMD_FindColumns and UserObjectMD_FormColumns, whereas this stub gives them its own
    /// names built on DiLines.
    /// </summary>
    public interface DiUdoChildTables : DiLines
    {
        string TableName { get; set; }
        string ObjectName { get; set; }
    }

    public interface DiUdoFindColumns : DiLines
    {
        string ColumnAlias { get; set; }
        string ColumnDescription { get; set; }
    }

    public interface DiUdoFormColumns : DiLines
    {
        string FormColumnAlias { get; set; }
        string FormColumnDescription { get; set; }
        int SonNumber { get; set; }
    }

    public interface UserObjectsMD
    {
        int Add();
        int Update();
        int Remove();
        bool GetByKey(string code);
        string Code { get; set; }
        string Name { get; set; }
        string TableName { get; set; }
        BoUDOObjType ObjectType { get; set; }
        BoYesNoEnum CanCancel { get; set; }
        BoYesNoEnum CanClose { get; set; }
        BoYesNoEnum CanCreateDefaultForm { get; set; }
        BoYesNoEnum CanDelete { get; set; }
        BoYesNoEnum CanFind { get; set; }
        BoYesNoEnum CanYearTransfer { get; set; }
        BoYesNoEnum EnableEnhancedForm { get; set; }
        BoYesNoEnum ManageSeries { get; set; }
        string FormSRF { get; set; }
        DiUdoChildTables ChildTables { get; }
        DiUdoFindColumns FindColumns { get; }
        DiUdoFormColumns FormColumns { get; }
    }

    /// <summary>A user table reached by name from Company.UserTables.</summary>
    public interface DiUserTable
    {
        int Add();
        int Update();
        int Remove();
        bool GetByKey(string code);
        string Code { get; set; }
        string Name { get; set; }
        UserFields UserFields { get; }
    }

    /// <summary>
    /// Item gives the stub's DiUserTable here, whereas in SAPbobsCOM UserTables.Item gives a
    /// UserTable.
    /// </summary>
    public interface UserTables { DiUserTable Item(object index); }
}
