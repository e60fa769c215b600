/*
 * Defines an exception whose fixed message, run once through i18n and kept in a static field, says
 * the installment is closed.
 */
using System;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Billings.Exceptions
{
    public class TheInstallmentClosedException : Exception
    {        
        private static readonly string DefaultMessage = i18n("A parcela está fechada");
        public TheInstallmentClosedException() : base(DefaultMessage) { }
    }
}
