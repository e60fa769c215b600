/*
 * Exception for a company source lookup. The int constructor fills the ContractPlusCompanyNotFound
 * message with the id; the others take a ready message and an optional inner exception.
 */
using System;

namespace ContractOne.Domain.Company.Exceptions;

    public class CompanySourceNotFoundException : Exception
    {
        public CompanySourceNotFoundException(int id) 
            : base(MessageService.Message(MessageSystem.ContractPlusCompanyNotFound, new string[] { id.ToString()})) { }
            
        public CompanySourceNotFoundException(string message) : base(message) { }
        public CompanySourceNotFoundException(string message, Exception innerException) : base(message, innerException) { }
    }
