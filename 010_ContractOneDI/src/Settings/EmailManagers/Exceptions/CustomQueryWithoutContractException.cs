/*
 * Exception for a custom query whose result lacks the contract column.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.EmailManagers.Results;

namespace ContractOne.DI.Settings.EmailManagers.Exceptions;

public class CustomQueryWithoutContractException : Exception
{

    /// <summary>
    /// Built once per type, naming the ContractId column in brackets as defined by
    /// EmailManagerContractResult.
    /// </summary>
    static readonly string DefaultMessage = "O script personalizado deve retornar a coluna [{0}] com o número do contrato.".i18n(EmailManagerContractResult.FieldsName.ContractId);

    public CustomQueryWithoutContractException() : base(DefaultMessage) { }
}
