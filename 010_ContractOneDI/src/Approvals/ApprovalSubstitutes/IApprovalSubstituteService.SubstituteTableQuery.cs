/*
 * Substitute-approver lookups: a table query for an approval place and user, and a field built
 * from a table alias.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Approvals.ApprovalSubstitutes;

public partial interface IApprovalSubstituteService
{
    TableAdapterField GetFieldAppSubstitute(string tableAlias);

    TableQuery GetAppSubstituteTableQuery(ApprovalPlaceEnum place, string userCode);
}
