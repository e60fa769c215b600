/*
 * Defines the domain table of process sources that a product expression can belong to, keyed by
 * ProductExpressionSourceEnum. When its values are about to load, it supplies two entries: None
 * ("Não Definido") and ProductCharge ("Encargo de Produto").
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductExpressions
{
    public class ProductExpressionSource : TableAdapterDomain<ProductExpressionSourceEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductExpressionSource"); 
		}
        public ProductExpressionSource() : base(Definition.TableName)
        {
            OnBeforeLoadValues += ProductExpressionSource_OnBeforeLoadValues;
        }

        private void ProductExpressionSource_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // The list is rebuilt on each load event. Each entry is a new ProductExpressionSource
            // whose ID is the enum value and whose Description is the text shown.
            InicialValues = new List<TableAdapter>()
            {
                new ProductExpressionSource()
                {
                    ID = ProductExpressionSourceEnum.None,
                    Description = "Não Definido"
                },

                new ProductExpressionSource()
                {
                    ID = ProductExpressionSourceEnum.ProductCharge,
                    Description = "Encargo de Produto"
                }
            };
        }
    }
}
