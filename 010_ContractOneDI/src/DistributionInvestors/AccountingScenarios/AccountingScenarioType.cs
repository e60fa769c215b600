/*
 * Seeds the scenario-type lookup table from AccountingScenarioTypeEnum. Before values load,
 * InicialValues becomes five rows, None through AccountingAndFinancialLoss. Each row's ID is the
 * enum member, and its Description comes from Helper.GetEnumDescription.
 */
using System.Collections.Generic;
using ContractOne.Common;
using Obberel.DI;
using SapHanaServiceLayerClient.Domain;

namespace ContractOne.DI.DistributionInvestors.AccountingScenarios
{
    /// <summary>
    /// Lookup list of the scenario types, seeded from AccountingScenarioTypeEnum.
    /// </summary>
    public class AccountingScenarioType : TableAdapterDomain<AccountingScenarioTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("AccountingScenarioType");
        }

        public AccountingScenarioType() : base(Definition.TableName)
        {
            // The handler is attached in the constructor, so every instance builds its seed rows
            // when values are about to load.
            this.OnBeforeLoadValues += AccountingScenarioType_OnBeforeLoadValues;
        }

        private void AccountingScenarioType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // The members are listed one by one, so an enum member added later gets no row until
            // it is added here.
            InicialValues = new List<TableAdapter>() {
                new AccountingScenarioType() { ID = AccountingScenarioTypeEnum.None, Description = Helper.GetEnumDescription(AccountingScenarioTypeEnum.None)},
                new AccountingScenarioType() { ID = AccountingScenarioTypeEnum.AccountingProfit, Description = Helper.GetEnumDescription(AccountingScenarioTypeEnum.AccountingProfit)},
                new AccountingScenarioType() { ID = AccountingScenarioTypeEnum.AccountingLoss, Description = Helper.GetEnumDescription(AccountingScenarioTypeEnum.AccountingLoss)},
                new AccountingScenarioType() { ID = AccountingScenarioTypeEnum.FinancialLoss, Description = Helper.GetEnumDescription(AccountingScenarioTypeEnum.FinancialLoss)},
                new AccountingScenarioType() { ID = AccountingScenarioTypeEnum.AccountingAndFinancialLoss, Description = Helper.GetEnumDescription(AccountingScenarioTypeEnum.AccountingAndFinancialLoss)}
            };
        }
    }
}
