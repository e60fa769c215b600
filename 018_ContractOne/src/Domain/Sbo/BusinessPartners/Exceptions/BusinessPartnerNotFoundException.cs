/*
 * Exception for a card code with no business partner; the message template and the code go through
 * the i18n extension.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Sbo.BusinessPartners.Exceptions;

public class BusinessPartnerNotFoundException : Exception
{
    public BusinessPartnerNotFoundException(string cardCode) : base("Não encontrado parceiro de negócio com o código {0}".i18n(cardCode)){}
}
