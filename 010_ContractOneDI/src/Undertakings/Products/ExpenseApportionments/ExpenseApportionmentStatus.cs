/*
 * Defines the status lookup table for apportionments and seeds it with a fixed row per status.
 * Each row pairs an ExpenseApportionmentStatusEnum member with a display description.
 */
using ContractOne.Common;
using Obberel.Framework;
using System.Collections.Generic;
using Obberel.DI;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments
{
    public class ExpenseApportionmentStatus : TableAdapterDomain<ExpenseApportionmentStatusEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ExpenseApportionmentStatus");
        }

        public ExpenseApportionmentStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += ExpenseApportionmentStatus_OnBeforeLoadValues;
        }

        /// <summary>
        /// Runs on OnBeforeLoadValues and replaces InicialValues with five fixed entries, None
        /// through Canceled. The item and line classes compare their stored Status against these
        /// same enum members.
        /// </summary>
        private void ExpenseApportionmentStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>()
            {
                new ExpenseApportionmentStatus(){ID = ExpenseApportionmentStatusEnum.None, Description = "Não Definido"},
                new ExpenseApportionmentStatus(){ID = ExpenseApportionmentStatusEnum.Active, Description = "Ativo"},
                new ExpenseApportionmentStatus(){ID = ExpenseApportionmentStatusEnum.Closed, Description = "Encerrado"},
                new ExpenseApportionmentStatus(){ID = ExpenseApportionmentStatusEnum.Provisioned, Description = "Provisionado"},
                new ExpenseApportionmentStatus(){ID = ExpenseApportionmentStatusEnum.Canceled, Description = "Cancelado"}
            };
        }
    }
}
