/*
 * Exception whose first constructor fills the TaxModelUsageNotDefined message with a company name;
 * the second takes a ready message and an inner exception.
 */
using System;

namespace ContractOne.Domain.Business_Settings.TaxModelUsers.Exceptions;
  
public class UsageNotDefineInTaxModelUserException : Exception
{
    public UsageNotDefineInTaxModelUserException(string companyName) 
        : base(MessageService.Message(MessageSystem.TaxModelUsageNotDefined, new[] { companyName }))
    { }

    public UsageNotDefineInTaxModelUserException(string message, Exception innerException) 
        : base(message, innerException)
    { }
}
