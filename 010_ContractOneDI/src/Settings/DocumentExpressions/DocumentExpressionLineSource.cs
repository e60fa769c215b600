/*
 * Domain table for the sources an expression line can have, keyed by
 * DocumentExpressionLineSourceEnum. Before the base loads its values, the handler supplies three
 * initial rows, None, ProductCharge and ContractLine, each with its Portuguese description.
 */
using System.Collections.Generic;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Settings.DocumentExpressions
{
    public class DocumentExpressionLineSource : TableAdapterDomain<DocumentExpressionLineSourceEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentExpressionLineSource");
        }

        public DocumentExpressionLineSource() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += DocumentExpressionPlace_OnBeforeLoadValues;
        }

        private void DocumentExpressionPlace_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Assigns a new list each time the event fires rather than appending. The None entry
            // is the source that DocumentExpressionLine.Validate rejects.
            InicialValues = new List<TableAdapter>
            {
                new DocumentExpressionLineSource {ID = DocumentExpressionLineSourceEnum.None, Description="Não Definido"},
                new DocumentExpressionLineSource {ID = DocumentExpressionLineSourceEnum.ProductCharge, Description="Encargo de Produto"},
                new DocumentExpressionLineSource {ID = DocumentExpressionLineSourceEnum.ContractLine, Description="Linha do Contrato"},
            };
        }
    }
}
