/*
 * Exception for an invalid cost center field value. ocrCode fills the field-name slot and number
 * fills the cost center slot.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.CenterCostsCodes.Exceptions
{
    public class ExistOcrCodeException : Exception
    {
        public ExistOcrCodeException(string ocrCode, int number) : base("O campo {0} (Centro de custo {1}) não está com um valor válido.".i18n(ocrCode, number))
        {
        }
    }
}
