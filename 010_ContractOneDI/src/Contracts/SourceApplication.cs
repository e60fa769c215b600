/*
 * Lookup-domain adapter for SourceApplicationEnum. The handler wired in the constructor seeds four
 * rows, None, ContractPlus, ContractWeb and ServiceMeasurement, as InicialValues when the base
 * class raises OnBeforeLoadValues.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class SourceApplication : TableAdapterDomain<SourceApplicationEnum>
{
    public SourceApplication() : base(Definition.TableName)
    {
        OnBeforeLoadValues += SourceApplication_OnBeforeLoadValues;
    }

    private void SourceApplication_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Each firing builds a new list of fresh instances carrying only ID and Description.
        InicialValues = new List<TableAdapter>() {
            new SourceApplication() { ID = SourceApplicationEnum.None, Description = "Não Definido" },
            new SourceApplication() { ID = SourceApplicationEnum.ContractPlus, Description = "Contract Plus" },
            new SourceApplication() { ID = SourceApplicationEnum.ContractWeb, Description = "Contract Web" },
            new SourceApplication() { ID = SourceApplicationEnum.ServiceMeasurement, Description = "Serviço Medição" }
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("SourceApplication");
    }
}
