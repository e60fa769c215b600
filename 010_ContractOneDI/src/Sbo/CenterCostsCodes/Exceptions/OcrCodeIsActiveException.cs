/*
 * Exception for a cost center field whose value is not active. ocrCode and number fill the
 * template's two slots, in that order.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.CenterCostsCodes.Exceptions
{
    public class OcrCodeIsActiveException : Exception
    {
        public OcrCodeIsActiveException(string ocrCode, int number) : base("O valor informado no campo {0} (Centro de custo {1}) não está ativo.".i18n(ocrCode, number))
        {
        }
    }
}
