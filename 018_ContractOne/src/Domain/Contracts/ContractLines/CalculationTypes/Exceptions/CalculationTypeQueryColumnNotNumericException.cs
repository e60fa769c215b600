/*
 * Thrown by CalculationTypeQueryService when a result column exists but its type is not one of the
 * numeric types it accepts. The message names only the column, filled in through i18n.
 */
using ContractOne.Common.Localizations;
namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions
{
    using System;

    public class CalculationTypeQueryColumnNotNumericException : Exception
    {
        #region Properties

        private static readonly string DefaultMessage = "A coluna [{0}] deve retornar valor numérico.";

        #endregion

        #region Constructors

        public CalculationTypeQueryColumnNotNumericException(string columnName)
            : base(DefaultMessage.i18n(columnName)) { }

        public CalculationTypeQueryColumnNotNumericException(string message, Exception innerException) : base(message, innerException) { }

        #endregion
    }
}
