/*
 * Lookup-domain adapter for SaleReportValueSourceEnum. Its constructor wires an OnBeforeLoadValues
 * handler that seeds four rows into InicialValues.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class SaleReportValueSource : TableAdapterDomain<SaleReportValueSourceEnum>
{
    public SaleReportValueSource() : base(Definition.TableName)
    {
        OnBeforeLoadValues += SaleReportValueSource_OnBeforeLoadValues;
    }

    private void SaleReportValueSource_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Rows are None, PercentageAboutSaleReport, FixedValue and HighestValue in list order.
        // Captions are literal strings, including the % sign, with no i18n() call.
        InicialValues = new List<TableAdapter>()
        {
            new SaleReportValueSource() { ID = SaleReportValueSourceEnum.None, Description = "Não Definido" },
            new SaleReportValueSource() { ID = SaleReportValueSourceEnum.PercentageAboutSaleReport, Description = "% sobre o somatório do inf. de venda" },
            new SaleReportValueSource() { ID = SaleReportValueSourceEnum.FixedValue, Description = "Valor Fixo" },
            new SaleReportValueSource() { ID = SaleReportValueSourceEnum.HighestValue, Description = "Maior Valor" }
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("SaleReportValueSource");
    }
}
