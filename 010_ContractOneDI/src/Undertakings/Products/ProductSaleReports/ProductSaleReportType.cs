/*
 * Supplies the fixed list of sale report types as domain rows. When the base class raises
 * OnBeforeLoadValues, the handler fills InicialValues with three ProductSaleReportType rows (None,
 * Contract and Item), each pairing the enum member with its description.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public class ProductSaleReportType : TableAdapterDomain<ProductSaleReportTypeEnum> {
        #region table structure
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductSaleReportType");
        }
        #endregion

        #region construct
        public ProductSaleReportType()
            : base(Definition.TableName)
        {
            base.OnBeforeLoadValues += ProductSaleReportType_OnBeforeLoadValues;
        }
        #endregion        

        #region events

        private void ProductSaleReportType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            base.InicialValues = new List<TableAdapter> 
            { 
                new ProductSaleReportType{
                    ID=ProductSaleReportTypeEnum.None,
                    Description = "Não Definido"
                },
                new ProductSaleReportType{
                    ID=ProductSaleReportTypeEnum.Contract,
                    Description = "Informativo de venda por contrato"
                },
                new ProductSaleReportType{
                    ID=ProductSaleReportTypeEnum.Item,
                    Description = "Informativo de venda por contrato/item"
                }
            };
        }
        #endregion
    }
}
