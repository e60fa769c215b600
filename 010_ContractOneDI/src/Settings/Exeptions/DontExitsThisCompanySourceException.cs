/*
 * Exception with a fixed localized message saying the CompanyId field holds no valid value. The
 * message is built once, when the type is initialized.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Settings.Exeptions
{
    public class DontExitsThisCompanySourceException : Exception
    {
        private static readonly string DefaultMessage = "O campo CompanyId(Empresa) não está preenchido com um dado válido.".i18n();

        public DontExitsThisCompanySourceException()
            : base(DefaultMessage)
        {
        }
    }
}
