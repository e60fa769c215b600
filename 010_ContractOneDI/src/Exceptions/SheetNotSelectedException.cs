/*
 * Exception asking the user to select a spreadsheet; it is not marked serializable and offers a
 * localized default plus the usual message and inner-exception constructors.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Exceptions
{
    public class SheetNotSelectedException : Exception
    {
        public SheetNotSelectedException() : base(LanguageExtension.i18n("Selecione uma planilha"))
        {
        }

        public SheetNotSelectedException(string message) : base(message)
        {
        }

        public SheetNotSelectedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
