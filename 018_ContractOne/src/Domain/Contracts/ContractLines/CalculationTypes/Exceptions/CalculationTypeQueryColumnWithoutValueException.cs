/*
 * Thrown by CalculationTypeQueryService when the first result row holds a database null in the
 * base value or total column. The main constructor puts the column name and the calculation type's
 * description into the message through i18n.
 */
using ContractOne.Common.Localizations;
namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions
{
    using System;

    public class CalculationTypeQueryColumnWithoutValueException : Exception
    {
        #region Properties

        private static readonly string DefaultMessage = "Não foi encontrada a coluna [{0}] no retorno da consulta [{1}]";

        #endregion

        #region Constructors

        public CalculationTypeQueryColumnWithoutValueException(string columnName, string calculationTypeDescription)
            : base(DefaultMessage.i18n(columnName, calculationTypeDescription)) { }

        public CalculationTypeQueryColumnWithoutValueException(string message) : base(message) { }

        public CalculationTypeQueryColumnWithoutValueException(string message, Exception innerException) : base(message, innerException) { }

        #endregion
    }
}
