/*
 * Supplies the fixed list of sale report statuses as domain rows. When the base class raises
 * OnBeforeLoadValues, the handler fills InicialValues with four ProductSaleReportStatus rows
 * (None, Active, Closed and Provisioned), each pairing the enum member with its description.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public class ProductSaleReportStatus : TableAdapterDomain<ProductSaleReportStatusEnum> {
        #region table structure
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductSaleReportStatus");
        }
        #endregion

        #region construct
        public ProductSaleReportStatus()
            : base(Definition.TableName)
        {
            base.OnBeforeLoadValues += ProductSaleReportStatus_OnBeforeLoadValues;
        }
        #endregion        

        #region events

        private void ProductSaleReportStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // The list is rebuilt with new instances each time the event is raised.
            base.InicialValues = new List<TableAdapter> 
            { 
                new ProductSaleReportStatus{
                    ID=ProductSaleReportStatusEnum.None,
                    Description = "Não Definido"
                },
                new ProductSaleReportStatus{
                    ID=ProductSaleReportStatusEnum.Active,
                    Description = "Ativo"
                },
                new ProductSaleReportStatus{
                    ID=ProductSaleReportStatusEnum.Closed,
                    Description = "Encerrado"
                },
                 new ProductSaleReportStatus{
                    ID = ProductSaleReportStatusEnum.Provisioned,
                    Description = "Provisionado"
                }
            };
        }
        #endregion
    }
}
