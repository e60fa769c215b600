/*
 * Wraps a failure raised while running a custom query. The inner message goes into a translated
 * text, and the inner exception is kept.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Settings.EmailManagers.Exceptions;

public class CustomQueryExecutionException : Exception
{
    public CustomQueryExecutionException(Exception innerException) : base(GetDefaultMessage(innerException), innerException) { }

    /// <summary>
    /// A null inner exception gives empty details, so no NullReferenceException is raised here.
    /// </summary>
    private static string GetDefaultMessage(Exception innerException) => "Ocorreu um erro ao executar o script personalizado. Detalhes: {0}".i18n(innerException == null ? string.Empty : innerException.Message);
}
