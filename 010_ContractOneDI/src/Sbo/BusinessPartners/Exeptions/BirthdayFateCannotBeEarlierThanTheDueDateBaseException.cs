/*
 * Exception with a fixed, localized message saying a birthday date is earlier than the base due
 * date. The message is resolved once, when the type initializes.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.BusinessPartners.Exeptions
{
    public class BirthdayFateCannotBeEarlierThanTheDueDateBaseException : Exception
    {
        private static readonly string DefaultMessage = "A data de aniversário não pode ser inferior à data de vencimento base.".i18n();

        public BirthdayFateCannotBeEarlierThanTheDueDateBaseException() : base(DefaultMessage)
        {
        }
    }
}
