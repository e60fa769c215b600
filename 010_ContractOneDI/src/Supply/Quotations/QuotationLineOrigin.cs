/*
 * Defines the lookup table of quotation line origins, with one row per QuotationLineOriginEnum
 * value and its display description. The constructor hooks OnBeforeLoadValues, so the four seed
 * rows are built whenever the base class is about to load its values. The copy constructor clones
 * another instance through CopyBy.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Supply.Quotations
{
    public class QuotationLineOrigin : TableAdapterDomain<QuotationLineOriginEnum>
    {
        public QuotationLineOrigin() : base(Definition.TableName)
        {
            OnBeforeLoadValues += QuotationLineOrigin_OnBeforeLoadValues;
        }

        /// <summary>
        /// Replaces InicialValues on every call instead of adding to it, so the seed list always
        /// holds exactly these four rows.
        /// </summary>
        private void QuotationLineOrigin_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>()
            {
                new QuotationLineOrigin() { ID = QuotationLineOriginEnum.None, Description = "Nenhum" },
                new QuotationLineOrigin() { ID = QuotationLineOriginEnum.Request, Description = "Requisição" },
                new QuotationLineOrigin() { ID = QuotationLineOriginEnum.Budget, Description = "Orçamento de obra" },
                new QuotationLineOrigin() { ID = QuotationLineOriginEnum.Free, Description = "Item livre" },
            };
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the load handler is hooked before
        /// CopyBy copies the field values.
        /// </summary>
        public QuotationLineOrigin(QuotationLineOrigin pQuotationLineOrigin) : this()
        {
            CopyBy<QuotationLineOrigin>(pQuotationLineOrigin);
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("QuotationLineOrigin");
        }
    }
}
