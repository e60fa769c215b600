using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Sbo.Usages
{
    /// <summary>
    /// A document line without the usage (fiscal operation) the ERP requires.
    /// </summary>
    public class UsageNotFoundException : Exception
    {
        public UsageNotFoundException() : base("Utilização não informada".i18n())
        {
        }

        public UsageNotFoundException(string message) : base(message)
        {
        }

        public UsageNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
