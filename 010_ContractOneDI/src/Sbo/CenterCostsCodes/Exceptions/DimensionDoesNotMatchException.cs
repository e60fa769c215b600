/*
 * Exception naming a dimension number and a cost center code that do not correspond. Both values
 * go to i18n as template arguments, in that order.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.CenterCostsCodes.Exceptions
{
    public class DimensionDoesNotMatchException : Exception
    {
        public DimensionDoesNotMatchException(int dimCode, string ocrCode) : base("Dimensão {0} não é correspondente ao centro de custo {1}.".i18n(dimCode, ocrCode))
        {
        }
    }
}
