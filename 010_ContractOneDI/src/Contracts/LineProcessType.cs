/*
 * Lookup-domain adapter for LineProcessTypeEnum with two seeded rows, None and PriceGuarantee.
 * They are assigned to InicialValues from the OnBeforeLoadValues handler wired in the constructor.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class LineProcessType : TableAdapterDomain<LineProcessTypeEnum>
{
    public LineProcessType() : base(Definition.TableName)
    {
        OnBeforeLoadValues += ContractAdditiveReadjustType_OnBeforeLoadValues;
    }

    /// <summary>
    /// Runs this() first, so the handler is subscribed and the table bound before CopyBy copies the
    /// given instance.
    /// </summary>
    public LineProcessType(LineProcessType readjustType) : this()
    {
        CopyBy(readjustType);
    }

    private void ContractAdditiveReadjustType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        InicialValues = new List<TableAdapter>()
        {
            new LineProcessType() { ID = LineProcessTypeEnum.None, Description = "Não Definido" },
            new LineProcessType() { ID = LineProcessTypeEnum.PriceGuarantee, Description = "Preço Garantido" }
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("LineProcessType");
    }
}
