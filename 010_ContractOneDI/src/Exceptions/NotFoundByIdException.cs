/*
 * Exception for a lookup by id that found nothing; the description fills {0} and the id fills {1}.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Exceptions;

public class NotFoundByIdException : Exception
{
    public NotFoundByIdException(int pID, string pObjectDescription) : base(LanguageExtension.i18n("Não encontrado {0} com o código {1}", pObjectDescription, pID))
    {
    }
}
