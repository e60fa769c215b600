/*
 * Reports a missing withholding tax.
 */
using System;

namespace ContractOne.Domain.BusinessOne.ProcessExceptions
{
    public class WithholdingTaxNotFoundException : Exception
    {
        /// <summary>
        /// The parameterless form uses the withholding-tax-not-found system message.
        /// </summary>
        public WithholdingTaxNotFoundException() : base(MessageService.Message(MessageSystem.WithholdingTaxNotFound)) { }
        public WithholdingTaxNotFoundException(string message) : base(message) { }
        public WithholdingTaxNotFoundException(string message, Exception inner) : base(message, inner) { }
    }
}
