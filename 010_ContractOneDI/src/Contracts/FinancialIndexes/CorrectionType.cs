/*
 * Domain table of correction types that supplies three fixed rows (not informed, monthly, daily)
 * with Portuguese descriptions.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.FinancialIndexes
{
    public class CorrectionType : TableAdapterDomain<eCorrectionType>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(CorrectionType));
        }

        public CorrectionType() : base(Definition.TableName)
        {
            // The seed rows are built each time OnBeforeLoadValues fires, not in the constructor.
            this.OnBeforeLoadValues += CorrectionType_OnBeforeLoadValues;
        }

        void CorrectionType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each run replaces InicialValues with a fresh list; eNone is the value
            // FinancialIndex.ValidField rejects as missing.
            this.InicialValues = new List<Obberel.DI.TableAdapter>()
            {
                new CorrectionType { ID = eCorrectionType.eNone, Description = "Não Informado" },
                new CorrectionType { ID = eCorrectionType.Monthly, Description = "Mensal" },
                new CorrectionType { ID = eCorrectionType.Daily, Description = "Diária" },
            };
        }
    }
}
