/*
 * Lookup-domain adapter for ProductPriceSourceEnum. The constructor subscribes a handler that
 * assigns InicialValues three rows, None, CalculationFactor and AreaTotal, when the base class
 * raises OnBeforeLoadValues.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class ProductPriceSource : TableAdapterDomain<ProductPriceSourceEnum>
{
    public ProductPriceSource() : base(Definition.TableName)
    {        
        OnBeforeLoadValues += ProductPriceSource_OnBeforeLoadValues;
    }

    private void ProductPriceSource_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Each firing replaces InicialValues with a new list rather than appending to the earlier
        // one.
        InicialValues = new List<TableAdapter>
        {
            new ProductPriceSource() { ID = ProductPriceSourceEnum.None, Description = "Não Definido" },
            new ProductPriceSource() { ID = ProductPriceSourceEnum.CalculationFactor, Description = "Fator de Cálculo" },
            new ProductPriceSource() { ID = ProductPriceSourceEnum.AreaTotal, Description = "Área Total" }
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("ProductPriceSource");
    }
}
