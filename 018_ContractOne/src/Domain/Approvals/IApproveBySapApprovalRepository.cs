/*
 * ApproveBySapApprovalService takes a Document, a user code, a password, a
 * BoApprovalRequestDecisionEnum decision and remarks text, and returns SAPbobsCOM approval
 * templates. The other two methods each take a list of model ids and return a list of ints.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Sbo.Documents;
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    public interface IApproveBySapApprovalRepository
    {
        List<SAPbobsCOM.ApprovalTemplate> ApproveBySapApprovalService(Document document, string userCode, string password, 
            BoApprovalRequestDecisionEnum decision, string remakes );

        List<int> ActiveModelsApproveBySap( List<int> modelsList);
        List<int> DesativeModelsApproveBySap( List<int> modelsList);
    }
}
