/*
 * Exception reporting that the dimension identified by dimCode is not active. The code is passed
 * to i18n as a template argument.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.CenterCostsCodes.Exceptions
{
    public class NonActiveDimension : Exception
    {
        public NonActiveDimension(int dimCode) : base("Dimensão {0} não está ativa.".i18n(dimCode))
        {
        }
    }
}
