/*
 * Describes a sub-item under a contract line. Validate runs four independent checks, each
 * returning its own Exceptions, and merges them with JoinExceptions. Every failure is reported
 * together in check order, with no early exit. LineTotal is not validated and is not compared with
 * Quantity times PriceUnit.
 */
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Contracts.ContractLines.ContractLineTrees
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class ContractLineTree
    {
        /// <summary>
        /// Longest ItemCode accepted. 40 characters pass and 41 fail.
        /// </summary>
        private const int _MAXCARACTER = 40;
        public int Id { get; set; }
        public int ContractId { get; set; }
        public int ContractLineId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public int Quantity { get; set; }
        public decimal PriceUnit { get; set; }
        public decimal LineTotal { get; set; }

        public Exceptions Validate()
        {
            var exceptions = new Exceptions();
            // The order of these calls sets the order of the reported messages.
            exceptions.JoinExceptions(ValidateItemCode());
            exceptions.JoinExceptions(ValidateContractId());
            exceptions.JoinExceptions(ValidateQuantity());
            exceptions.JoinExceptions(ValidatePriceUnit());

            return exceptions;
        }

        private Exceptions ValidatePriceUnit()
        {
            var exceptions = new Exceptions();
            // Zero fails as well as negative prices.
            if (PriceUnit <= 0)
            {
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.PriceUnitInvalid)));
            }
            return exceptions;
        }

        private Exceptions ValidateQuantity()
        {
            var exceptions = new Exceptions();
            // The decimal cast does not change the result; any Quantity of zero or less fails.
            if (((decimal)Quantity) <= 0)
            {
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidQuantity)));
            }
            return exceptions;
        }

        private Exceptions ValidateContractId()
        {
            var exceptions = new Exceptions();
            // Any ContractId of zero or less fails.
            if (((decimal)ContractId) <= 0)
            {
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidContractId)));
            }
            return exceptions;
        }

        /// <summary>
        /// This check is public, so callers can run it alone. A null ItemCode has no length to
        /// check and passes.
        /// </summary>
        public Exceptions ValidateItemCode()
        {
            var exceptions = new Exceptions();
            if (ItemCode != null && ItemCode.Length > _MAXCARACTER)
            {
                // Unlike the other checks, this message is built inline instead of through
                // MessageService, and it includes the code and the name.
                exceptions.Add(new ContractOneException($"Código do subitem [{ItemCode}] - [{ItemName}] excede {_MAXCARACTER.ToString()} caracteres."));
            }
            return exceptions;
        }
    }
}
