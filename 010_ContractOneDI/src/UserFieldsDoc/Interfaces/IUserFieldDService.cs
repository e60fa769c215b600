/*
 * Declares the user field service: the same two reads as IUserFieldDRepository, plus
 * FillDocumentByUserFields overloads. The target is a StringBuilder, a SAPbobsCOM Documents
 * object, or a marketing document header or line. The fields come from either
 * UserFieldHelperParams or a ready UserFieldD list.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using System.Data;
using System.Text;

namespace ContractOne.DI.UserFieldsDoc.Interfaces
{
    public interface IUserFieldDService
    {
        DataTable GetDocument(string tableName, string fieldName, int id);
        List<UserFieldD> GetUserFields(ContractOne.DI.Approvals.ApprovalPlaceEnum approvalPlace, UserFieldDocumentLineTypeEnum documentLineType);
        void FillDocumentByUserFields(StringBuilder stringBuilder, UserFieldHelperParams userFieldParams);
        void FillDocumentByUserFields(SAPbobsCOM.Documents document, UserFieldHelperParams userFieldParams);
        void FillDocumentByUserFields(StringBuilder stringBuilder, List<UserFieldD> userFieldDs);
        void FillDocumentByUserFields(SAPbobsCOM.Documents document, List<UserFieldD> userFieldDs);
        /// <summary>
        /// The marketing document header and line targets accept only a UserFieldD list, not
        /// UserFieldHelperParams.
        /// </summary>
        void FillDocumentByUserFields(IMarketingDocument document, List<UserFieldD> userFieldDs);
        void FillDocumentByUserFields(IMarketingDocumentLine documentLine, List<UserFieldD> userFieldDs);
    }
}
