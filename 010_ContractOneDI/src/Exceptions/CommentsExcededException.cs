/*
 * Exception for an over-long comments field; the localized template gets the limit and the actual
 * length, so 250 and 300 produce a message naming both.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Exceptions
{
    public class CommentsExcededException : Exception
    {
        public CommentsExcededException(int maxLength, int currentLength) : base(string.Format(LanguageExtension.i18n("Campo observações não pode conter mais que {0} caracteres. Tamanho atual: {1}"), maxLength, currentLength))
        {
            
        }
    }
}
