/*
 * Exception for when there are no installments to export; the parameterless constructor supplies a
 * localized default message, and the others pass a message and an optional inner exception on to
 * Exception.
 */
using System;
using System.Runtime.Serialization;
using ContractOne.Common.Localizations;

namespace ContractOne.UI.Exceptions;

[Serializable]
public class NoInstallmentsToExportException : Exception
{
    public NoInstallmentsToExportException()
        : base(LanguageExtension.i18n("Não há parcelas para exportar"))
    {
    }

    public NoInstallmentsToExportException(string message) : base(message)
    {
    }

    public NoInstallmentsToExportException(string message, Exception inner) : base(message, inner)
    {
    }

    protected NoInstallmentsToExportException(
        SerializationInfo info,
        StreamingContext context) : base(info, context)
    {
    }
}
