/*
 * Pairs a document with a ContractOneException that keeps only the message of the exception that
 * made its approval fail.
 */
using System;

namespace ContractOne.Domain.Exeptions;

public class ApprovalFail<T>
{
    public T Document { get; set; }
    public ContractOneException Error { get; set; }
    public ApprovalFail(Exception  ex, T document)
    {
        Error = new ContractOneException(ex.Message);
        Document = document;
    }
}
