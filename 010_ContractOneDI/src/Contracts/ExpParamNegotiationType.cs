/*
 * Lookup-domain adapter for ExpParamNegotiationTypeEnum. The constructor hooks OnBeforeLoadValues,
 * and the handler supplies three rows, None, NegotiatedLimit and FixedValue, with their captions
 * as InicialValues when the base class loads values.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class ExpParamNegotiationType : TableAdapterDomain<ExpParamNegotiationTypeEnum>
{
    public ExpParamNegotiationType() : base(Definition.TableName)
    {
        OnBeforeLoadValues += ExpParamNegotiationType_OnBeforeLoadValues;
    }

    private void ExpParamNegotiationType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // A new list is built each time the event fires, and each row is a fresh instance carrying
        // only ID and Description.
        InicialValues = new List<TableAdapter>()
        {
            new ExpParamNegotiationType() { ID = ExpParamNegotiationTypeEnum.None, Description = "Não Definido" },
            new ExpParamNegotiationType() { ID = ExpParamNegotiationTypeEnum.NegotiatedLimit, Description = "Limite Negociado" },
            new ExpParamNegotiationType() { ID = ExpParamNegotiationTypeEnum.FixedValue, Description = "Valor Fixo" }
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("ExpParamNegotiationType");
    }
}
