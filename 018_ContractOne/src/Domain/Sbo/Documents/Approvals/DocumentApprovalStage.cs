/*
 * Holds one approval record identified by WddCode, tying a document (DocEntry, ObjType) to its
 * template, owner, current step, status and requirement counts. Nearly every field is nullable, so
 * readers must handle missing values. The Lines list of DocumentApprovalStageLine rows has no
 * initializer and stays null until assigned.
 */
namespace ContractOne.Domain.Sbo.Documents.Approvals;

public class DocumentApprovalStage
{
    public int WddCode { get; set; }
    public int? WtmCode { get; set; }
    public int? OwnerID { get; set; }
    public int? DocEntry { get; set; }
    public string ObjType { get; set; }
    public DateTime? DocDate { get; set; }
    public int? CurrStep { get; set; }
    public string Status { get; set; }
    public string Remarks { get; set; }
    public short? UserSign { get; set; }
    public DateTime? CreateDate { get; set; }
    public short? CreateTime { get; set; }
    public string IsDraft { get; set; }
    public short? MaxReqr { get; set; }
    public short? MaxRejReqr { get; set; }
    public int? SrcDocEnt { get; set; }
    List<DocumentApprovalStageLine> Lines { get; set; } 
}
