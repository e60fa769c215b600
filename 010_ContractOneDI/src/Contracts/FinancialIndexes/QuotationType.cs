/*
 * Domain table of quotation types that supplies three fixed rows (not informed, real, projected)
 * with Portuguese descriptions.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.FinancialIndexes
{
    public class QuotationType : TableAdapterDomain<eFinancialIndexQuotationType>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(QuotationType));
        }

        public QuotationType() : base(Definition.TableName)
        {
            // The seed rows are supplied through OnBeforeLoadValues rather than the constructor,
            // so every load gets a freshly built list.
            this.OnBeforeLoadValues += QuotationType_OnBeforeLoadValues;
        }

        void QuotationType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // These IDs are the values FinancialIndexQuotation.QuotationTypeEnum casts to and from
            // the stored integer.
            this.InicialValues = new List<Obberel.DI.TableAdapter>()
            {
                new QuotationType { ID = eFinancialIndexQuotationType.eNone, Description = "Não Informado" },
                new QuotationType { ID = eFinancialIndexQuotationType.eReal, Description = "Real" },
                new QuotationType { ID = eFinancialIndexQuotationType.eProjected, Description = "Projetado" },

            };
        }
    }
}
