/*
 * Exception whose NoBranchDefinedForCompany message is filled with the company source id, as text,
 * and its name.
 */
using System;

namespace ContractOne.Domain.Company.Exceptions;
public class CompanySourceBusinessPlaceidNotDefinedException : Exception
{
    public CompanySourceBusinessPlaceidNotDefinedException(int companySourceId, string companySourceName)
        : base(MessageService.Message(MessageSystem.NoBranchDefinedForCompany, new string[] { companySourceId.ToString(), companySourceName }))
    { }
}
