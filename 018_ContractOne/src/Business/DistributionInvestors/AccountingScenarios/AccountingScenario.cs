/*
 * Holds one accounting scenario header with its audit fields and its lines, storing the type as an
 * int while exposing it as AccountingScenarioTypeEnum.
 */
using ContractOne.Business.Accountings;
using System;
using System.Collections.Generic;

namespace ContractOne.Business.DistributionInvestors.AccountingScenarios
{
    public class AccountingScenario
    {
        /// <summary>
        /// Starting with an empty list lets a new scenario take lines without a null check.
        /// </summary>
        public AccountingScenario()
        {
            AccountingScenarioLines = new List<AccountingScenarioLine>();
        }


        public int Id { get; set; }
        public string Description { get; set; }
        public int Type { get; set; }
        public DateTime DateChange { get; set; }
        public string UserChange { get; set; }

        public List<AccountingScenarioLine> AccountingScenarioLines { get; set; }

        /// <summary>
        /// Both accessors work on Type, so setting either property changes the other; the cast does
        /// not check that the int is a defined enum member.
        /// </summary>
        public AccountingScenarioTypeEnum TypeEnum
        {
            get => (AccountingScenarioTypeEnum)Type;
            set => Type = (int)value;
        }

    }
}
