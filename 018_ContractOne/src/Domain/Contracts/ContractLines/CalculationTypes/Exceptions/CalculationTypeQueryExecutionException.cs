/*
 * Wraps a database error raised while running a calculation type's query. The message gets the id,
 * the description and a line break through i18n, and the inner exception's message is appended
 * after it, so innerException must not be null.
 */
using ContractOne.Common.Localizations;
namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions
{
    using System;

    public class CalculationTypeQueryExecutionException : Exception
    {
        #region Properties

        private static readonly string DefaultMessage = "Ocorreu um erro ao tentar executar a consulta [{0}]-[{1}]. {2}Detalhes:";

        #endregion

        #region Constructors

        public CalculationTypeQueryExecutionException(int calculationTypeId, string calculationTypeDescription, Exception innerException)
            : base(
                $"{DefaultMessage.i18n(calculationTypeId, calculationTypeDescription, Environment.NewLine)}{innerException.Message}",
                innerException
            ) { }

        public CalculationTypeQueryExecutionException(string message, Exception innerException) : base(message, innerException) { }

        #endregion
    }
}
