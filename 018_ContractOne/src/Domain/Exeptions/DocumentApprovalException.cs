/*
 * Batch outcome of approving documents. Success holds the documents that went through, and
 * AddError records each failure with its exception.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Exeptions;

public class DocumentApprovalException<T>
{
    public bool ContainErros { get; set; }
    public List<T> Success { get; set; }
    public List<ApprovalFail<T>> Fails { get; set; }

    public DocumentApprovalException()
    {
        Fails = new List<ApprovalFail<T>>();
        Success = new List<T>();
    }

    public void AddError(System.Exception ex, T obj)
    {
        var approvalFail = new ApprovalFail<T>(ex, obj);
        Fails.Add(approvalFail);
        // Set on every failure and never cleared. Adding to Success directly leaves this flag
        // unchanged.
        ContainErros = true;
    }
}
