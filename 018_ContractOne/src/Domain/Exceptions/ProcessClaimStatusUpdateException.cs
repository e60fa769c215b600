/*
 * Reports a status update that did not change the expected number of rows. The localized message
 * holds the expected and affected counts and the failing Ids joined by commas.
 */
using ContractOne.Common.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Exceptions;

public class ProcessClaimStatusUpdateException : Exception
{
    private static readonly string DefaultMessage = "Falha ao atualizar o status de processamento de cobrança para 'Em Processamento'. Registros esperados: {0}. Registros atualizados: {1}. IDs com falha: {2}.";
    public IReadOnlyCollection<int> FailedIds { get; }

    public ProcessClaimStatusUpdateException(int expectedRows, int affectedRows, IEnumerable<int> failedIds)
        : base(LanguageExtension.i18n(DefaultMessage, expectedRows, affectedRows, string.Join(", ", failedIds ?? Enumerable.Empty<int>())))
    {
        // A null Id list becomes empty, both in the message and here. The list is copied, so later
        // changes to the caller's sequence are not seen.
        FailedIds = (failedIds ?? Enumerable.Empty<int>()).ToList().AsReadOnly();

    }

    /// <summary>
    /// These two constructors leave FailedIds null.
    /// </summary>
    public ProcessClaimStatusUpdateException(string message) : base(message) { }
    public ProcessClaimStatusUpdateException(string message, Exception innerException) : base(message, innerException) { }
}
