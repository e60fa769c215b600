/*
 * One user's entry within an approval record, sharing WddCode with DocumentApprovalStage and told
 * apart by StepCode and UserID, with status, remarks, timestamps and its Stage.
 */
namespace ContractOne.Domain.Sbo.Documents.Approvals;

public class DocumentApprovalStageLine
{
    public int WddCode { get; set; }
    public int StepCode { get; set; }
    public int UserID { get; set; }
    public string Status { get; set; }
    public string Remarks { get; set; }
    public short? UserSign { get; set; }
    public DateTime? CreateDate { get; set; }
    public short? CreateTime { get; set; }
    public DateTime? UpdateDate { get; set; }
    public short? UpdateTime { get; set; }
    public Stage Stage { get; set; }
}
