/*
 * Exception for a missing business partner, with a fixed Portuguese message passed straight to
 * Exception.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Exceptions;

public class BusinessPartnerNotProvidedException : Exception
{
    public BusinessPartnerNotProvidedException() : base("Parceiro de negócio não informado")
    {
    }
}
