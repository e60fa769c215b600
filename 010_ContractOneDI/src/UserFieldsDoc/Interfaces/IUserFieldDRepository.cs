/*
 * Declares a DataTable fetch by table name, field name and id, and the UserFieldD list for an
 * approval place and line type.
 */
using System.Data;

namespace ContractOne.DI.UserFieldsDoc.Interfaces
{
    public interface IUserFieldDRepository
    {
        DataTable GetDocument(string tableName, string fieldName, int id);
        List<UserFieldD> GetUserFields(ContractOne.DI.Approvals.ApprovalPlaceEnum approvalPlace, UserFieldDocumentLineTypeEnum documentLineType);
    }
}
