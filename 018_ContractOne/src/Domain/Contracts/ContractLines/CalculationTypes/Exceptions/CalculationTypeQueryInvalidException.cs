/*
 * Reports an unusable calculation type query. The id form is used when the calculation type is not
 * found, and the description form when running its query returns no table; both fill the same
 * template through i18n.
 */
using ContractOne.Common.Localizations;
namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes.Exceptions
{
    using System;

    public class CalculationTypeQueryInvalidException : Exception
    {
        #region Properties

        private static readonly string DefaultMessage = "Consulta [{0}] inválida.";

        #endregion

        #region Constructors

        public CalculationTypeQueryInvalidException(int calculationTypeId) : base(DefaultMessage.i18n(calculationTypeId)) { }

        public CalculationTypeQueryInvalidException(string calculationTypeDescription) : base(DefaultMessage.i18n(calculationTypeDescription)) { }

        public CalculationTypeQueryInvalidException(string message, Exception innerException) : base(message, innerException) { }

        #endregion
    }
}
