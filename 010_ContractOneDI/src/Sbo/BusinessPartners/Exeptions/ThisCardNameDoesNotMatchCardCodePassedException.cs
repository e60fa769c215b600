/*
 * Exception whose fixed message says the partner name does not match the name for the given code.
 * This literal is not passed through i18n.
 */
using System;

namespace ContractOne.DI.Sbo.BusinessPartners.Exeptions
{
    public class ThisCardNameDoesNotMatchCardCodePassedException : Exception
    {
        private static readonly string DefaultMessage = "O campo (Nome do parceiro) não corresponde ao nome referente ao código passado.";

        public ThisCardNameDoesNotMatchCardCodePassedException() : base(DefaultMessage)
        {
        }
    }
}
