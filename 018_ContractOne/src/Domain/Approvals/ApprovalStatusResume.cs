/*
 * Summarises a document's approval status, with its current step, status, name and required
 * approval and rejection counts, plus the per-user lines with each user's status.
 */
namespace ContractOne.Domain.Approvals
{
    public class ApprovalStatusResume
    {
        public int WddCode { get; set; }
        public int CurrStep { get; set; }
        public string Status { get; set; }
        public string Name { get; set; }
        public int MaxRejReqr { get; set; }
        public int MaxReqr { get; set; }
        public List<ApprovalStatusResumeLine> Lines { get; set; }

        /// <summary>
        /// Returns a fresh summary with Status "Y" and a fixed name. CurrStep and the counts stay
        /// 0, and Lines stays null.
        /// </summary>
        public static ApprovalStatusResume ApprovalFlowEnded()
        {
            return new ApprovalStatusResume { Name = "Rascunho Totalmente Aprovado", Status = "Y" };
        }
    }

    public class ApprovalStatusResumeLine
    {
        public string LineStatus { get; set; }
        public string U_NAME { get; set; }
        public int USERID { get; set; }
    }
}
