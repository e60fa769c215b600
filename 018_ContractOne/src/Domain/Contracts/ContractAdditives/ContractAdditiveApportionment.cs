/*
 * Holds one apportionment row that ties an item on an additive line to a business partner, with
 * percentage, quantity, value and usages. Validate runs five checks and joins their errors into
 * one Exceptions set instead of throwing, so a single row can report several problems at once.
 */
using ContractOne.Domain.Exeptions;
using System;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class ContractAdditiveApportionment
    {
        /// <summary>
        /// Upper limit, in characters, for AlternativeItemName: 4000 passes and 4001 fails.
        /// </summary>
        private const int MAXALTERNATIVEITEMNAMELENGTH = 4000;
        public int Id { get; set; }
        public int ContractAdditiveId { get; set; }
        public int ContractId { get; set; }
        public int LineNum { get; set; }
        public int ContractAdditiveLineId { get; set; }
        public int ContractLineId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public int PriceUnit { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        /// <summary>
        /// Percentage, Quantity, Value and PriceUnit are ints, so this row cannot hold fractional
        /// amounts.
        /// </summary>
        public int Percentage { get; set; }
        public int Quantity { get; set; }
        public int Value { get; set; }
        public int Usages { get; set; }
        public int CompanyId { get; set; }
        public DateTime DateAdd { get; set; }
        public string UserName { get; set; }
        public string WhsCode { get; set; }
        public string AlternativeItemName { get; set; }

        public Exceptions Validate()
        {
            var exceptions = new Exceptions();
            // Error order follows these calls: item, then partner, percentage, usages and name
            // length.
            exceptions.JoinExceptions(CheckItem());
            exceptions.JoinExceptions(CheckBusinessPartner());
            exceptions.JoinExceptions(CheckIfPercentageIsEqualZero());
            exceptions.JoinExceptions(CheckIfUsageIsSet());
            exceptions.JoinExceptions(CheckIfAlternativeItemNameIsExcededLength());

            return exceptions;
        }

        private Exceptions CheckIfAlternativeItemNameIsExcededLength()
        {
            var exceptions = new Exceptions();
            // A null alternative name is allowed. Only a non-null name over the limit fails, and
            // the message receives the actual length, for example "4200".
            if (this.AlternativeItemName is null)
                return exceptions;
            if (AlternativeItemName.Length > MAXALTERNATIVEITEMNAMELENGTH)
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.AlternativeItemNameLength,
                    new[] { AlternativeItemName.Length.ToString() })));
            return exceptions;
        }

        private Exceptions CheckIfUsageIsSet()
        {
            var exceptions = new Exceptions();
            // The int is compared with decimal.Zero, so zero and negative usages both fail.
            if (this.Usages <= decimal.Zero)
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.UsageIsNotNull)));
            return exceptions;
        }

        private Exceptions CheckIfPercentageIsEqualZero()
        {
            var exceptions = new Exceptions();
            // Zero or below fails, and there is no upper bound, so 150 passes.
            if (this.Percentage <= decimal.Zero)
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.PercentageIsNotEqualsZero)));
            return exceptions;
        }

        private Exceptions CheckBusinessPartner()
        {
            var exceptions = new Exceptions();
            // Code and name are checked separately, so a row missing both yields two errors.
            if (string.IsNullOrEmpty(this.CardCode))
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.CardCodeNotInformed)));
            if (string.IsNullOrEmpty(this.CardName))
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.CardNameNotInformed)));
            return exceptions;
        }

        private Exceptions CheckItem()
        {
            var exceptions = new Exceptions();
            // A whitespace-only item code fails here, which is stricter than the null-or-empty
            // test on the partner fields.
            if (string.IsNullOrWhiteSpace(this.ItemCode))
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidItemCode)));
            return exceptions;
        }
    }
}
