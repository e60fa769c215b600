/*
 * Lookup-domain adapter for LineSourceNum that seeds None, Contract and Additive through an
 * OnBeforeLoadValues handler and offers a copy constructor.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class LineSource : TableAdapterDomain<LineSourceNum>
{
    public LineSource() : base(Definition.TableName)
    {
        OnBeforeLoadValues += ContractLineSource_OnBeforeLoadValues;
    }

    private void ContractLineSource_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
    {
        // Each firing replaces InicialValues with a new three-row list; the trailing comma after
        // the last row is allowed by C# collection initializers.
        InicialValues = new List<TableAdapter>()
               {
                   new LineSource() { ID = LineSourceNum.None, Description = "Nenhum"},
                   new LineSource() { ID = LineSourceNum.Contract, Description = "Contrato"},
                   new LineSource() { ID = LineSourceNum.Additive, Description = "Aditivo"},
               };
    }

    /// <summary>
    /// Chains to this() so the load handler is wired before CopyBy copies the source row.
    /// </summary>
    public LineSource(LineSource pContractLineSource) : this()
    {
        CopyBy(pContractLineSource);
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("LineSource");
    }
}
