/*
 * Domain table for the period status enum, seeded with three rows. The constructor wires a handler
 * that, before values are loaded, fills InicialValues with None, Active and Provisioned and their
 * labels. The same enum drives the status of both periods and period lines.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductExpenses
{
    public class ProductExpensePeriodStatus : TableAdapterDomain<ProductExpensePeriodStatusEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ProductExpensePeriodStatus));
        }

        public ProductExpensePeriodStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += ProductExpensePeriodStatus_OnBeforeLoadValues;
        }

        /// <summary>
        /// Builds a new list on every call, so the seed rows always match the three enum members
        /// listed here.
        /// </summary>
        private void ProductExpensePeriodStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>()
            {
                new ProductExpensePeriodStatus(){ID = ProductExpensePeriodStatusEnum.None, Description = "Não Definido"},
                new ProductExpensePeriodStatus(){ID = ProductExpensePeriodStatusEnum.Active, Description = "Ativo"},
                new ProductExpensePeriodStatus(){ID = ProductExpensePeriodStatusEnum.Provisioned, Description = "Provisionado"}
            };
        }
    }
}
