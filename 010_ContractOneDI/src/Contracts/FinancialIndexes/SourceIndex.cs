/*
 * Domain table of index sources that supplies four fixed rows (not informed, federal, state,
 * municipal) with Portuguese descriptions.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.FinancialIndexes
{
    public class SourceIndex : TableAdapterDomain<eSourceIndex>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(SourceIndex));
        }

        public SourceIndex() : base(Definition.TableName)
        {
            // The seed rows are assigned each time OnBeforeLoadValues fires, replacing
            // InicialValues with a new list.
            this.OnBeforeLoadValues += SourceIndex_OnBeforeLoadValues;
        }

        void SourceIndex_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // The source chosen drives extra checks in FinancialIndex.ValidField: eNone is
            // rejected, State requires a state, and Municipal requires a non-zero county code.
            this.InicialValues = new List<Obberel.DI.TableAdapter>()
            {
                new SourceIndex { ID = eSourceIndex.eNone, Description = "Não Informado" },
                new SourceIndex { ID = eSourceIndex.Federal, Description = "Federal" },
                new SourceIndex { ID = eSourceIndex.State, Description = "Estadual" },
                new SourceIndex { ID = eSourceIndex.Municipal, Description = "Municipal" },

            };
        }
    }
}
