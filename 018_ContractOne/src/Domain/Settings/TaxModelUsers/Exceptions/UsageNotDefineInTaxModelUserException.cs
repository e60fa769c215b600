/*
 * Exception for a company with no tax model by usage defined. TaxModelUserService throws it with
 * the company name.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Settings.TaxModelUsers.Exceptions;

public class UsageNotDefineInTaxModelUserException : Exception
{
    private static readonly string DefaultMessage = "O modelo por utilização para a empresa {0} não foi definido, para resolver esse problema acesse: [C+ - Adm de contratos/Configuração/Numeração Doc. Marketing/Modelo Por Utilização Saída].";

    public UsageNotDefineInTaxModelUserException(string companyName) : base(LanguageExtension.i18n(DefaultMessage, companyName))
    { }

    /// <summary>
    /// The message is passed to the base exception as given, without i18n.
    /// </summary>
    public UsageNotDefineInTaxModelUserException(string message, Exception innerException) : base(message, innerException)
    { }
}
