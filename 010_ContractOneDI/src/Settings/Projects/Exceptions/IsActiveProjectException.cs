/*
 * Exception with a fixed localized message reporting that the given ProjectId refers to a project
 * that is not active. The message is built once, when the type is initialized.
 */
namespace ContractOne.DI.Settings.Projects.Exceptions
{
    using ContractOne.Common.Localizations;
    using System;

    public class IsActiveProjectException : Exception
    {
        private static readonly string DefaultMessage = "O valor informado no campo ProjectId(Projeto) não está ativo.".i18n();

        public IsActiveProjectException()
            : base(DefaultMessage)
        {
        }
    }
}
