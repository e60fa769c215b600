/*
 * Supplies the fixed list of sale report sources as domain rows. When the base class raises
 * OnBeforeLoadValues, the handler fills InicialValues with one ProductSaleReportSource per
 * ProductSaleReportSourceEnum member (None, ContractOne and ControlShop), each with its display
 * description.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public class ProductSaleReportSource : TableAdapterDomain<ProductSaleReportSourceEnum>
    {
        #region table structure
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductSaleReportSource");
        }
        #endregion

        #region construct

        public ProductSaleReportSource()
            : base(Definition.TableName)
        {
            base.OnBeforeLoadValues += ProductSaleReportSource_OnBeforeLoadValues;
        }
        #endregion

        #region events

        /// <summary>
        /// A new list of new instances is built on every raise, and each of those instances hooks
        /// its own handler in its constructor.
        /// </summary>
        private void ProductSaleReportSource_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            base.InicialValues = new List<TableAdapter> 
            { 
                new ProductSaleReportSource
                {
                    // ProductSaleReport.IsSource* compares against these same members, and a
                    // ControlShop source makes DocEntryId required in Validate. The ContractOne
                    // row's description text differs from its enum name.
                    ID=ProductSaleReportSourceEnum.None,
                    Description = "Não Definido"
                },
                new ProductSaleReportSource{
                    ID=ProductSaleReportSourceEnum.ContractOne,
                    Description = "ContractPlus"
                },
                new ProductSaleReportSource{
                    ID=ProductSaleReportSourceEnum.ControlShop,
                    Description = "ControlShop"
                }
            };

        }
        #endregion

    }
}
