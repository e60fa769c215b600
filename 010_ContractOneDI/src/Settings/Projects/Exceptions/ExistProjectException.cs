/*
 * Exception with a fixed localized message reporting that the ProjectId field has no valid value.
 * The message is built once, when the type is initialized.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Settings.Projects.Exceptions
{
    public class ExistProjectException : Exception
    {
        private static readonly string DefaultMessage = "O campo ProjectId(Projeto) não está com um valor válido.".i18n();

        public ExistProjectException()
            : base(DefaultMessage)
        {
        }
    }
}
