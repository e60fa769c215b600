/*
 * Thrown by CalculationTypeQueryService when the query result has no column of the expected name.
 * The main constructor passes the column name and the calculation type's description into the
 * message through i18n; the other two constructors take a ready message.
 */
using ContractOne.Common.Localizations;
namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions
{
    using System;

    public class CalculationTypeQueryColumnNotFoundException : Exception
    {
        #region Properties

        private static readonly string DefaultMessage = "Não foi encontrada a coluna [{0}] no retorno da consulta [{1}].";

        #endregion

        #region Constructors

        public CalculationTypeQueryColumnNotFoundException(string columnName, string calculationTypeDescription)
            : base(DefaultMessage.i18n(columnName, calculationTypeDescription)) { }

        public CalculationTypeQueryColumnNotFoundException(string message) : base(message) { }

        public CalculationTypeQueryColumnNotFoundException(string message, Exception innerException) : base(message, innerException) { }

        #endregion
    }
}
