/*
 * Supplies the fixed status values for product periods, keyed by
 * UndertakingProductPeriodStatusEnum, through the TableAdapterDomain base. The constructor
 * attaches a handler to OnBeforeLoadValues, and that handler sets InicialValues to three entries,
 * None, Active and Inactive, each with a Portuguese description.
 */
using static ContractOne.Domain.Prefix;
using Obberel.DI;
using Obberel.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using PrefixApp = ContractOne.Domain.Prefix;

namespace ContractOne.DI.Undertakings.Products.UndertakingProducts
{
    [DescriptionAttribute("Status do Período do Produto")]
    public class UndertakingProductPeriodStatus : TableAdapterDomain<UndertakingProductPeriodStatusEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = PrefixApp.DefaultTableName("UndertakingProductPeriodStatus");
        }

        public UndertakingProductPeriodStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += new TableAdapterEventHandler(UndertakingProductPeriodStatus_OnBeforeLoadValues);
        }

        private void UndertakingProductPeriodStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Builds a fresh list each time the event fires, and each entry is a new instance of
            // this class whose constructor attaches the same handler again.
            this.InicialValues = new List<TableAdapter>()
            {
                new UndertakingProductPeriodStatus(){ ID = UndertakingProductPeriodStatusEnum.None, Description = "Não Definido" },
                new UndertakingProductPeriodStatus(){ ID = UndertakingProductPeriodStatusEnum.Active, Description = "Ativo" },
                new UndertakingProductPeriodStatus(){ ID = UndertakingProductPeriodStatusEnum.Inactive, Description = "Inativo" }
            };
        }
    }
}
