/*
 * Carries the arguments that UserFieldDService needs to load a document row and pick the field
 * definitions.
 */
using ContractOne.DI.Approvals;

namespace ContractOne.DI.UserFieldsDoc;

public class UserFieldHelperParams
{
    /// <summary>
    /// TableName, FieldName and Id select the row; ApprovalPlaceType and DocumentLineType select
    /// which user fields apply.
    /// </summary>
    public UserFieldHelperParams(string tableName, string fieldName, int id, ApprovalPlaceEnum approvalPlaceType, UserFieldDocumentLineTypeEnum documentLineType)
    {
        TableName = tableName;
        FieldName = fieldName;
        Id = id;
        ApprovalPlaceType = approvalPlaceType;
        DocumentLineType = documentLineType;
    }

    public string TableName { get; set; }
    public string FieldName { get; set; }
    public int Id { get; set; }
    public ApprovalPlaceEnum ApprovalPlaceType { get; set; }
    public UserFieldDocumentLineTypeEnum DocumentLineType { get; set; }
}
