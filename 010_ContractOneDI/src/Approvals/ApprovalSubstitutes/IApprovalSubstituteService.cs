/*
 * Declares the approval substitute operations: building SQL fields, joins and conditions so
 * approval queries can include items a substitute may act on, resolving which approver codes a
 * user stands in for at a given place, loading users, places and substitute rows, and saving
 * substitute lists with a check on date intervals.
 */
using System.Collections.Generic;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Approvals.ApprovalSubstitutes
{
    public partial interface IApprovalSubstituteService
    {
        TableAdapterField GetAppSubstituteQueryField(ApprovalPlaceEnum place, string userCode, string tableFlowAlias);
        void AddUserNameCondition(TableQuery query, ApprovalPatternSeqUser seqUser, string userName);
        /// <summary>
        /// addFieldAppSubstitute defaults to false, so callers may leave it out.
        /// </summary>
        void AddApprovalSubstituteJoinIn(TableQuery query, ApprovalPatternSeqUser seqUser, string userName, ApprovalPlaceEnum place, bool addFieldAppSubstitute = false);
        string GetUserApprovalCode(ApprovalPlaceEnum place, string userCode);
        List<string> GetUserApprovalCodes(ApprovalPlaceEnum place, string userCode);
        List<string> GetUserApprovalCodesAndCurrentUser(ApprovalPlaceEnum place, string userCode);
        /// <summary>
        /// locked defaults to "N", the value compared with the user's Locked column.
        /// </summary>
        TableQuery GetUsersQuery(string companyDb, string locked = "N");
        List<ApprovalPlace> GetAppPlacesToAppSubstitute();
        List<ApprovalSubstitute> GetAppSubstitutesByApprovalFlow(ApprovalPlaceEnum place, string userCode);
        List<ApprovalSubstitute> GetAppSubstitutes(ApprovalPlaceEnum place, string userCode);
        List<ApprovalSubstitute> GetAll();
        List<ApprovalSubstitute> GetByDateEnd();
        void Save(List<ApprovalSubstitute> approvalSubstitutes);
        void Add(List<ApprovalSubstitute> approvalSubstitutes);
        void Update(List<ApprovalSubstitute> approvalSubstitutes);
        void Remove(List<ApprovalSubstitute> approvalSubstitutes);
        void ValidDateInterval(ApprovalSubstitute approvalSubstitute);
    }
}
