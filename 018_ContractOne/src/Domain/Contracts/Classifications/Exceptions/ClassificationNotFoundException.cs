/*
 * Signals that no classification exists with a given id; ClassificationService.Get throws it when
 * the repository returns null. The int constructor fills {0} through LanguageExtension.i18n, and
 * the string overloads keep their message unchanged.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Contracts.Classifications.Exceptions;

public class ClassificationNotFoundException : Exception
{
    private static readonly string DefaultMessage = "Classificação com o código [{0}] não encontrada.";
    
    public ClassificationNotFoundException(int classificationId)
            : base(LanguageExtension.i18n(DefaultMessage, [classificationId]))
    {
        
    }
    
    public ClassificationNotFoundException(string message)
        : base(message)
    {
        
    }

    public ClassificationNotFoundException(string message, Exception innerException) 
        : base(message, innerException)
    {
        
    }
}
