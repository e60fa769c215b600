/*
 * Signals that a line lacks enough balance and always carries the fixed Portuguese message set by
 * its only constructor.
 */
using System;

namespace ContractOne.Domain.Measurements.Exceptions
{
    public class NotEnoughBalanceLineException : Exception
    {
        public NotEnoughBalanceLineException()
            : base("Não há saldo suficiente na linha.")
        {
        }
    }
}
