/*
 * Lookup-domain adapter for RmvCalculationTypeEnum whose OnBeforeLoadValues handler seeds four
 * calculation types into InicialValues.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class RmvCalculationType : TableAdapterDomain<RmvCalculationTypeEnum>
{
    public RmvCalculationType() : base(Definition.TableName)
    {
        OnBeforeLoadValues += RmvCalculationType_OnBeforeLoadValues;
    }

    private void RmvCalculationType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // None, Direct, CubicMeter and Volume are seeded in that order. The captions are stored as
        // written, including the % and M³ characters, and are not passed through i18n().
        InicialValues = new List<TableAdapter>()
        {
            new RmvCalculationType() { ID = RmvCalculationTypeEnum.None, Description = "Não Definido" },
            new RmvCalculationType() { ID = RmvCalculationTypeEnum.Direct, Description = "% Sobre Faturamento Direto" },
            new RmvCalculationType() { ID = RmvCalculationTypeEnum.CubicMeter, Description = "% Sobre Faturamento por M³" },
            new RmvCalculationType() { ID = RmvCalculationTypeEnum.Volume, Description = "Valor Sobre Volume" }
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("RmvCalculationType");
    }
}
