/*
 * Signals that no classification was found for a contract. The contractId constructor passes the
 * template and the id to LanguageExtension.i18n to fill {0}. The string constructors keep the
 * given message as is.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Contracts.Classifications.Exceptions;

public class ClassificationByContractNotFoundException : Exception
{
    private static readonly string DefaultMessage = "Classificação referente ao contrato [{0}] não encontrada.";
    
    public ClassificationByContractNotFoundException(int contractId)
            : base(LanguageExtension.i18n(DefaultMessage, [contractId]))
    {
        
    }
    
    public ClassificationByContractNotFoundException(string message)
        : base(message)
    {
        
    }

    public ClassificationByContractNotFoundException(string message, Exception innerException) 
        : base(message, innerException)
    {
        
    }
}
