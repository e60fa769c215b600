/*
 * Reads approval records from the DBContractOne tables through Obberel TableQuery objects, for
 * disagreement contracts, contract down payments and contract guarantee payments. The list methods
 * filter one table by a single id column and return every matching row. The single-record and info
 * methods join each approval row to its ApprovalSequence step (ApprovalSequenceId to Id) and to
 * that step's ApprovalSequenceUser rows (Id to SequenceId). They keep only rows with the wanted
 * status and user name, sort by SeqId ascending and use the first row, so the earliest matching
 * step wins. Each call builds its own containers from the factory; the class keeps no state
 * besides a constant.
 */
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Contracts;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.Infra.Approvals;

// Factory here is the add-on's DBContractOne factory of 010, not this assembly's ContractOne.Infra.Factory.
using Factory = ContractOne.DI.Factory;

public class ApprovalSequenceRepository : IApprovalSequenceRepository
{
    #region Fields

    /// <summary>
    /// Serves both as the row count that means an empty result and as the index of the first row
    /// read back.
    /// </summary>
    private const int ZERO = 0;

    #endregion

    /// <summary>
    /// Filters on SeqId, the column the join queries below sort by, not on the Id primary key, so
    /// several steps can come back; an empty list means none sit at that SeqId.
    /// </summary>
    public List<ApprovalSequence> GetBySeqId(int seqId)
    {
        // The container built here both describes the table's columns for the query and runs it
        // through FillCollection.
        var sequenceCtn = Factory.DBContractOne.CreateObject<ApprovalSequence>();

        var query = new TableQuery(sequenceCtn);
        query.Where.Add(new(sequenceCtn.Collumns[ApprovalSequence.FieldsName.SeqId], seqId));

        return sequenceCtn.FillCollection<ApprovalSequence>(query);
    }


    /// <summary>
    /// Returns every approval row of one disagreement contract, whatever its status, with no sort
    /// applied.
    /// </summary>
    public List<DisagreementContractApproval> GetDisagreementContractApprovals(int disagreementContractId)
    {
        var disagreementContractApprovalCtn = Factory.DBContractOne.CreateObject<DisagreementContractApproval>();

        var query = new TableQuery(disagreementContractApprovalCtn);
        query.Where.Add(new(disagreementContractApprovalCtn.Collumns[DisagreementContractApproval.FieldsName.DisagreementContractId], disagreementContractId));

        return disagreementContractApprovalCtn.FillCollection<DisagreementContractApproval>(query);
    }

    /// <summary>
    /// Same single-filter lookup as GetDisagreementContractApprovals, over the down payment
    /// approval table keyed by ContractDownPaymentId.
    /// </summary>
    public List<ContractDownPaymentApprovalSequence> GetDowPaymentApprovals(int downPaymentId)
    {
        var approvalCtn = Factory.DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
        var query = new TableQuery(approvalCtn);
        query.Where.Add(new(approvalCtn.Collumns[ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId], downPaymentId));
        return approvalCtn.FillCollection<ContractDownPaymentApprovalSequence>(query);
    }

    /// <summary>
    /// Same single-filter lookup, over the guarantee payment approval table keyed by
    /// ContractGuaranteePaymentId.
    /// </summary>
    public List<ContractGuaranteePaymentApprovalSequence> GetGuaranteePaymentApprovals(int guaranteePaymentId)
    {
        var approvalCtn = Factory.DBContractOne.CreateObject<ContractGuaranteePaymentApprovalSequence>();
        var query = new TableQuery(approvalCtn);
        query.Where.Add(new(approvalCtn.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.ContractGuaranteePaymentId], guaranteePaymentId));
        return approvalCtn.FillCollection<ContractGuaranteePaymentApprovalSequence>(query);
    }

    /// <summary>
    /// Fixes the status to PendingApproval, so the result is the earliest pending step that
    /// userName is assigned to, or the default when there is none.
    /// </summary>
    public DisagreementContractApproval GetDisagreementApprovalPending(int disagreementId, string userName)
        => this.GetDisagreementApproval(ContractStatusEnum.PendingApproval, disagreementId, userName);

    public ContractDownPaymentApprovalSequence GetDowPaymentApprovalPending(int downPaymentId, string userName)
        => this.GetDowPaymentApproval(ContractStatusEnum.PendingApproval, downPaymentId, userName);

    public ContractGuaranteePaymentApprovalSequence GetGuaranteePaymentApprovalPending(int guaranteePaymentId, string userName)
        => this.GetGuaranteePaymentApproval(ContractStatusEnum.PendingApproval, guaranteePaymentId, userName);

    /// <summary>
    /// Finds one approval row of a disagreement contract with the given status whose sequence step
    /// lists userName as an approver. Rows are ranked by the step's SeqId; for example, if userName
    /// is on pending steps with SeqId 2 and 5, the row for step 2 is returned.
    /// </summary>
    public DisagreementContractApproval GetDisagreementApproval(ContractStatusEnum status, int disagreementId, string userName)
    {
        var approvalCtn = Factory.DBContractOne.CreateObject<DisagreementContractApproval>();
        var sequenceCtn = Factory.DBContractOne.CreateObject<ApprovalSequence>();
        var userCtn = Factory.DBContractOne.CreateObject<ApprovalSequenceUser>();
        // The approval table is the main table T0; T1 and T2 only join in so their columns can be
        // filtered and sorted on.
        var query = new TableQuery(approvalCtn, isMain: true, "T0");
        var sequeceQuery = new TableQuery(sequenceCtn, isMain: false, "T1");
        var userQuery = new TableQuery(userCtn, isMain: false, "T2");

        // The sort uses the joined sequence column, so it depends on the T1 join below being
        // present.
        query.OrderBy.Add(new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.SeqId]), Obberel.DI.eOrder.Asc));

        query.Joins.Add(new(sequeceQuery, new(new QueryParam(approvalCtn.Collumns[DisagreementContractApproval.FieldsName.ApprovalSequenceId])
                                              { Value1Column = new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id]) })));
        // The user table links to the sequence, not to the approval row directly, so it can only
        // be reached through the T1 join added just before.
        query.Joins.Add(new(userQuery, new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id])
                                           { Value1Column = new QueryParam(userCtn.Collumns[ApprovalSequenceUser.FieldsName.SequenceId]) })));

        query.Where.Add(new(approvalCtn.Collumns[DisagreementContractApproval.FieldsName.DisagreementContractId], disagreementId));
        query.Where.Add(new(approvalCtn.Collumns[DisagreementContractApproval.FieldsName.StatusId], status));
        // A step with several approvers yields one joined row per user; this filter leaves only
        // the rows for userName.
        query.Where.Add(new(userCtn.Collumns[ApprovalSequenceUser.FieldsName.UserName], userName));

        // FirstOrDefault gives the lowest-SeqId match, or the default value when the filtered join
        // returns no rows.
        return approvalCtn.FillCollection<DisagreementContractApproval>(query).FirstOrDefault();
    }

    /// <summary>
    /// Same joins, filters and ordering as GetDisagreementApproval, applied to down payment
    /// approval rows filtered by ContractDownPaymentId.
    /// </summary>
    public ContractDownPaymentApprovalSequence GetDowPaymentApproval(ContractStatusEnum status, int downPaymentId, string userName)
    {
        var approvalCtn = Factory.DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
        var sequenceCtn = Factory.DBContractOne.CreateObject<ApprovalSequence>();
        var userCtn = Factory.DBContractOne.CreateObject<ApprovalSequenceUser>();

        var query = new TableQuery(approvalCtn, isMain: true, "T0");
        var sequeceQuery = new TableQuery(sequenceCtn, isMain: false, "T1");
        var userQuery = new TableQuery(userCtn, isMain: false, "T2");

        query.OrderBy.Add(new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.SeqId]), Obberel.DI.eOrder.Asc));

        query.Joins.Add(new(sequeceQuery, new(new QueryParam(approvalCtn.Collumns[ContractDownPaymentApprovalSequence.FieldsName.ApprovalSequenceId])
                                              { Value1Column = new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id]) })));
        query.Joins.Add(new(userQuery, new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id])
                                           { Value1Column = new QueryParam(userCtn.Collumns[ApprovalSequenceUser.FieldsName.SequenceId]) })));

        query.Where.Add(new(approvalCtn.Collumns[ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId], downPaymentId));
        query.Where.Add(new(approvalCtn.Collumns[ContractDownPaymentApprovalSequence.FieldsName.StatusId], status));
        query.Where.Add(new(userCtn.Collumns[ApprovalSequenceUser.FieldsName.UserName], userName));

        return approvalCtn.FillCollection<ContractDownPaymentApprovalSequence>(query).FirstOrDefault();
    }

    /// <summary>
    /// Same joins, filters and ordering as GetDisagreementApproval, applied to guarantee payment
    /// approval rows filtered by ContractGuaranteePaymentId.
    /// </summary>
    public ContractGuaranteePaymentApprovalSequence GetGuaranteePaymentApproval(ContractStatusEnum status, int guaranteePaymentId, string userName)
    {
        var approvalCtn = Factory.DBContractOne.CreateObject<ContractGuaranteePaymentApprovalSequence>();
        var sequenceCtn = Factory.DBContractOne.CreateObject<ApprovalSequence>();
        var userCtn = Factory.DBContractOne.CreateObject<ApprovalSequenceUser>();

        var query = new TableQuery(approvalCtn, isMain: true, "T0");
        var sequeceQuery = new TableQuery(sequenceCtn, isMain: false, "T1");
        var userQuery = new TableQuery(userCtn, isMain: false, "T2");

        query.OrderBy.Add(new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.SeqId]), Obberel.DI.eOrder.Asc));

        query.Joins.Add(new(sequeceQuery, new(new QueryParam(approvalCtn.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.ApprovalSequenceId])
                                              { Value1Column = new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id]) })));
        query.Joins.Add(new(userQuery, new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id])
                                           { Value1Column = new QueryParam(userCtn.Collumns[ApprovalSequenceUser.FieldsName.SequenceId]) })));

        query.Where.Add(new(approvalCtn.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.ContractGuaranteePaymentId], guaranteePaymentId));
        query.Where.Add(new(approvalCtn.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.StatusId], status));
        query.Where.Add(new(userCtn.Collumns[ApprovalSequenceUser.FieldsName.UserName], userName));

        return approvalCtn.FillCollection<ContractGuaranteePaymentApprovalSequence>(query).FirstOrDefault();
    }

    /// <summary>
    /// Looks for the earliest pending approval step of a disagreement contract that any of the
    /// given users may approve. It returns true with the approval row's Id and the matching user
    /// name, or false with 0 and an empty string, so callers must test the result before using the
    /// out values.
    /// </summary>
    public bool GetDisagreementInfoToApproval(int disagreementId, List<string> userNames, out int docApprovationId, out string userNameToApproval)
    {
        var approvalCtn = Factory.DBContractOne.CreateObject<DisagreementContractApproval>();
        var sequenceCtn = Factory.DBContractOne.CreateObject<ApprovalSequence>();
        var userCtn = Factory.DBContractOne.CreateObject<ApprovalSequenceUser>();

        var query = new TableQuery(approvalCtn, isMain: false, "T0");
        var sequeceQuery = new TableQuery(sequenceCtn, isMain: false, "T1");
        var userQuery = new TableQuery(userCtn, isMain: false, "T2");
        // With the ascending SeqId order, Top of 1 keeps only the earliest matching step.
        query.Top = 1;

        query.OrderBy.Add(new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.SeqId]), Obberel.DI.eOrder.Asc));

        // Only these two columns are selected, which are exactly the ones read back into the out
        // parameters.
        query.Fields.Add(approvalCtn.Collumns[DisagreementContractApproval.FieldsName.Id]);
        query.Fields.Add(userCtn.Collumns[ApprovalSequenceUser.FieldsName.UserName]);

        query.Joins.Add(new(sequeceQuery, new(new QueryParam(approvalCtn.Collumns[DisagreementContractApproval.FieldsName.ApprovalSequenceId])
                                              { Value1Column = new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id]) })));
        query.Joins.Add(new(userQuery, new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id])
                                           { Value1Column = new QueryParam(userCtn.Collumns[ApprovalSequenceUser.FieldsName.SequenceId]) })));

        query.Where.Add(new(approvalCtn.Collumns[DisagreementContractApproval.FieldsName.DisagreementContractId], disagreementId));
        query.Where.Add(new(approvalCtn.Collumns[DisagreementContractApproval.FieldsName.StatusId], ContractStatusEnum.PendingApproval));
        // The In condition accepts any name in the list. For example, with userNames a and b,
        // where b is on pending step SeqId 1 and a on SeqId 2, the result is step 1's Id and b.
        // Users sharing the same step get no order here beyond SeqId.
        query.Where.Add(new(userCtn.Collumns[ApprovalSequenceUser.FieldsName.UserName], Obberel.DI.eCondition.In, userNames));

        // GetData returns raw rows rather than a typed collection, so the two values are read by
        // column name below.
        var result = approvalCtn.GetData(query);

        // A null result and an empty result are both treated as nothing to approve.
        if (result is null || result.Rows.Count == ZERO)
        {
            // Out parameters must be assigned on every path, so the not-found branch fills them
            // with 0 and an empty string.
            docApprovationId = 0;
            userNameToApproval = string.Empty;
            return false;
        }
        else
        {
            // Only the first row is read; To converts each cell to the out parameter's type.
            docApprovationId = result.Rows[ZERO][DisagreementContractApproval.FieldsName.Id].To<int>();
            userNameToApproval = result.Rows[ZERO][ApprovalSequenceUser.FieldsName.UserName].To<string>();
            return true;
        }
    }

    /// <summary>
    /// Down payment counterpart of GetDisagreementInfoToApproval: same joins, filters and selected
    /// columns, returning the first row of the result.
    /// </summary>
    public bool GetDowPaymentInfoToApproval(int downPaymentId, List<string> userNames, out int docApprovationId, out string userNameToApproval)
    {
        var approvalCtn = Factory.DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
        var sequenceCtn = Factory.DBContractOne.CreateObject<ApprovalSequence>();
        var userCtn = Factory.DBContractOne.CreateObject<ApprovalSequenceUser>();

        var query = new TableQuery(approvalCtn, isMain: false, "T0");
        var sequeceQuery = new TableQuery(sequenceCtn, isMain: false, "T1");
        var userQuery = new TableQuery(userCtn, isMain: false, "T2");

        query.OrderBy.Add(new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.SeqId]), Obberel.DI.eOrder.Asc));

        query.Fields.Add(approvalCtn.Collumns[ContractDownPaymentApprovalSequence.FieldsName.Id]);
        query.Fields.Add(userCtn.Collumns[ApprovalSequenceUser.FieldsName.UserName]);

        query.Joins.Add(new(sequeceQuery, new(new QueryParam(approvalCtn.Collumns[ContractDownPaymentApprovalSequence.FieldsName.ApprovalSequenceId])
                                              { Value1Column = new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id]) })));
        query.Joins.Add(new(userQuery, new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id])
                                           { Value1Column = new QueryParam(userCtn.Collumns[ApprovalSequenceUser.FieldsName.SequenceId]) })));

        query.Where.Add(new(approvalCtn.Collumns[ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId], downPaymentId));
        query.Where.Add(new(approvalCtn.Collumns[ContractDownPaymentApprovalSequence.FieldsName.StatusId], ContractStatusEnum.PendingApproval));
        query.Where.Add(new(userCtn.Collumns[ApprovalSequenceUser.FieldsName.UserName], Obberel.DI.eCondition.In, userNames));

        // The result is read like the disagreement version: null or no rows gives false, otherwise
        // the first row fills the out values.
        var result = approvalCtn.GetData(query);

        if (result is null || result.Rows.Count == ZERO)
        {
            docApprovationId = 0;
            userNameToApproval = string.Empty;
            return false;
        }
        else
        {
            docApprovationId = result.Rows[ZERO][DisagreementContractApproval.FieldsName.Id].To<int>();
            userNameToApproval = result.Rows[ZERO][ApprovalSequenceUser.FieldsName.UserName].To<string>();
            return true;
        }
    }

    /// <summary>
    /// The downPaymentId parameter is compared with ContractGuaranteePaymentId below; otherwise the
    /// query follows GetDisagreementInfoToApproval over the guarantee payment approval table.
    /// </summary>
    public bool GetGuaranteePaymentInfoToApproval(int downPaymentId, List<string> userNames, out int docApprovationId, out string userNameToApproval)
    {
        var approvalCtn = Factory.DBContractOne.CreateObject<ContractGuaranteePaymentApprovalSequence>();
        var sequenceCtn = Factory.DBContractOne.CreateObject<ApprovalSequence>();
        var userCtn = Factory.DBContractOne.CreateObject<ApprovalSequenceUser>();

        var query = new TableQuery(approvalCtn, isMain: false, "T0");
        var sequeceQuery = new TableQuery(sequenceCtn, isMain: false, "T1");
        var userQuery = new TableQuery(userCtn, isMain: false, "T2");

        query.OrderBy.Add(new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.SeqId]), Obberel.DI.eOrder.Asc));

        query.Fields.Add(approvalCtn.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.Id]);
        query.Fields.Add(userCtn.Collumns[ApprovalSequenceUser.FieldsName.UserName]);

        query.Joins.Add(new(sequeceQuery, new(new QueryParam(approvalCtn.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.ApprovalSequenceId])
                                              { Value1Column = new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id]) })));
        query.Joins.Add(new(userQuery, new(new QueryParam(sequenceCtn.Collumns[ApprovalSequence.FieldsName.Id])
                                           { Value1Column = new QueryParam(userCtn.Collumns[ApprovalSequenceUser.FieldsName.SequenceId]) })));

        query.Where.Add(new(approvalCtn.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.ContractGuaranteePaymentId], downPaymentId));
        query.Where.Add(new(approvalCtn.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.StatusId], ContractStatusEnum.PendingApproval));
        query.Where.Add(new(userCtn.Collumns[ApprovalSequenceUser.FieldsName.UserName], Obberel.DI.eCondition.In, userNames));

        // Null or empty results give false with default out values; otherwise the first row's Id
        // and UserName are returned.
        var result = approvalCtn.GetData(query);

        if (result is null || result.Rows.Count == ZERO)
        {
            docApprovationId = 0;
            userNameToApproval = string.Empty;
            return false;
        }
        else
        {
            docApprovationId = result.Rows[ZERO][ContractGuaranteePaymentApprovalSequence.FieldsName.Id].To<int>();
            userNameToApproval = result.Rows[ZERO][ApprovalSequenceUser.FieldsName.UserName].To<string>();
            return true;
        }
    }
}
