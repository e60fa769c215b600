/*
 * Exception raised when a user lacks permission for a module under a classification. The
 * (moduleName, classificationName) constructor passes the template and both names to
 * LanguageExtension.i18n to fill {0} and {1}. The other constructors use the given message
 * unchanged.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Contracts.Classifications.ClassificationUsers;

public class ClassificationUserWithoutPermissionException : Exception
{
    private static readonly string DefaultMessage = "Usuário não tem permissão para criar, atualizar ou visualizar {0} com a classificação [{1}] vinculada ao contrato";

    public ClassificationUserWithoutPermissionException(string moduleName, string classificationName)
        : base(LanguageExtension.i18n(DefaultMessage, [moduleName, classificationName]))
    {
    }

    public ClassificationUserWithoutPermissionException(string message)
        : base(message)
    {
    }

    public ClassificationUserWithoutPermissionException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
