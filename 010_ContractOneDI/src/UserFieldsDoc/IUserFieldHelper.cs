/*
 * Declares user field helpers: filling an ExpandoObject from a JSON string against a UserFieldD
 * list, and adding user field columns to a TableQuery for an approval place and line type. A
 * second method does the same with an extra alias TableQuery.
 */
using Obberel.DI;
using System.Dynamic;

namespace ContractOne.DI.UserFieldsDoc
{
    public interface IUserFieldHelper
    {
        void FillUserFieldsByJson(string json, List<UserFieldD> userFields, ExpandoObject userFieldItems);
        void AddUserFieldsColumns(
            TableQuery tableQuery,
            ContractOne.DI.Approvals.ApprovalPlaceEnum approvalPlace,
            UserFieldDocumentLineTypeEnum userFieldDocLineType);
        void AddUserFieldsColumnsAlias(
            TableQuery tableQuery,
            ContractOne.DI.Approvals.ApprovalPlaceEnum approvalPlace,
            UserFieldDocumentLineTypeEnum userFieldDocLineType, 
            TableQuery tableQueryAlias);
    }
}
