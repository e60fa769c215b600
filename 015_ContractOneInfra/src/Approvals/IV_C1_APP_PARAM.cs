using LinqToDB.Mapping;

namespace ContractOne.Infra.Approvals;

/// <summary>
/// A row of the approval parameters user table: per approval template (model), whether the
/// approval runs through the ERP's own approval and its notification. Written from
/// ApproveBySapApprovalRepository, its only reader; no migration of this version creates the table.
/// </summary>
[Table("@IV_C1_APP_PARAM")]
public class IV_C1_APP_PARAM
{
    [Column] public int U_ModelId { get; set; }
    [Column] public bool U_IsSboApp { get; set; }
    [Column] public bool U_IsSboAppNotification { get; set; }
}
