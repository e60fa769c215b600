/*
 * Domain table of index categories that supplies three fixed rows (not informed, civil
 * construction, market) with Portuguese descriptions.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.FinancialIndexes
{
    public class IndexCategory : TableAdapterDomain<eIndexCategory>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(IndexCategory));
        }

        public IndexCategory() : base(Definition.TableName)
        {
            // The seed rows are not built here; they are rebuilt each time OnBeforeLoadValues
            // fires.
            this.OnBeforeLoadValues += IndexCategory_OnBeforeLoadValues;
        }

        void IndexCategory_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // The eNone row marks a missing category, and FinancialIndex.ValidField rejects an
            // index that still has it.
            this.InicialValues = new List<Obberel.DI.TableAdapter>()
            {
                new IndexCategory { ID = eIndexCategory.eNone, Description = "Não Informado" },
                new IndexCategory { ID = eIndexCategory.eContruction, Description = "Construção Civil" },
                new IndexCategory { ID = eIndexCategory.eMarket, Description = "Mercado" },

            };
        }
    }
}
