/*
 * Exception with a fixed, localized message for a conclusion date earlier than the start date. The
 * static message is resolved through i18n once per type.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.BusinessPartners.Exeptions
{
    public class EndDateCannotBeEarlierThanTheStartDateException : Exception
    {
        private static readonly string DefaultMessage =
            "O campo DateConclusion(Data de conclusão) não pode ter uma data inferior ao campo data de início.".i18n();

        public EndDateCannotBeEarlierThanTheStartDateException() : base(DefaultMessage)
        {
        }
    }
}
