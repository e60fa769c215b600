/*
 * Exception whose fixed message is built once through the i18n extension and reused by every
 * instance.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Sbo.Usages.Exceptions
{
    public class ExistUsageIdException : Exception
    {
        public ExistUsageIdException() : base(DefaultMessage) { }
        private static readonly string DefaultMessage = "O campo UsageId(Utilização padrão) não está com um valor válido.".i18n();
    }
}
