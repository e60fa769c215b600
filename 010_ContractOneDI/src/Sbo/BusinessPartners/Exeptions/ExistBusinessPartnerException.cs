/*
 * Exception with a fixed, localized message saying the CardCode field does not hold a valid
 * partner code. Its constructor takes no arguments.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.BusinessPartners.Exeptions
{
    public class ExistBusinessPartnerException : Exception
    {
        private static readonly string DefaultMessage = "O campo CardCode(Código do parceiro) não está preenchido com um dado válido.".i18n();

        public ExistBusinessPartnerException() : base(DefaultMessage)
        {
        }
    }
}
