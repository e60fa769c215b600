/*
 * Thrown by CalculationTypeQueryService when the calculation type's query returns a table with no
 * rows. The description is filled into the message through i18n.
 */
using ContractOne.Common.Localizations;
namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions
{
    using System;

    public class CalculationTypeQueryWithoutResultException : Exception
    {
        #region Properties

        private static readonly string DefaultMessage = "A consulta [{0}] não retornou resultado.";

        #endregion

        #region Constructors

        public CalculationTypeQueryWithoutResultException(string calculationTypeDescription) : base(DefaultMessage.i18n(calculationTypeDescription)) { }

        public CalculationTypeQueryWithoutResultException(string message, Exception innerException) : base(message, innerException) { }

        #endregion
    }
}
