using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Approvals.ApprovalSubstitutes;

/// <summary>
/// Handles substitute approvers who act for a user at an approval place.
/// </summary>
public interface IApprovalSubstituteService
{
    TableAdapterField GetFieldAppSubstitute(string tableAlias);

    TableQuery GetAppSubstituteTableQuery(ApprovalPlaceEnum place, string userCode);

    /// <summary>
    /// By default only unlocked users are listed.
    /// </summary>
    TableQuery GetUsersQuery(string companyDb, string locked = "N");

    List<ApprovalPlace> GetAppPlacesToAppSubstitute();

    List<ApprovalSubstitute> GetAll();

    List<ApprovalSubstitute> GetByDateEnd();

    string GetUserApprovalCode(ApprovalPlaceEnum place, string userCode);

    /// <summary>
    /// Returns the substitutes' codes along with the user's own code.
    /// </summary>
    List<string> GetUserApprovalCodesAndCurrentUser(ApprovalPlaceEnum place, string userCode);

    List<string> GetUserApprovalCodes(ApprovalPlaceEnum place, string userCode);

    List<ApprovalSubstitute> GetAppSubstitutesByApprovalFlow(ApprovalPlaceEnum place, string userCode);

    List<ApprovalSubstitute> GetAppSubstitutes(ApprovalPlaceEnum place, string userCode);

    /// <summary>
    /// Adds the substitute join to a query so substitutes see the documents too.
    /// </summary>
    void AddApprovalSubstituteJoinIn(TableQuery query, ApprovalPatternSeqUser seqUser, string userName, ApprovalPlaceEnum place,
                                            bool addFieldAppSubstitute = false);

    void AddUserNameCondition(TableQuery query, ApprovalPatternSeqUser seqUser, string userName);

    void Save(List<ApprovalSubstitute> approvalSubstitutes);

    void Add(List<ApprovalSubstitute> approvalSubstitutes);

    void Update(List<ApprovalSubstitute> approvalSubstitutes);

    void Remove(List<ApprovalSubstitute> approvalSubstitutes);

    /// <summary>
    /// Checks the substitute's date range.
    /// </summary>
    void ValidDateInterval(ApprovalSubstitute approvalSubstitute);
}
