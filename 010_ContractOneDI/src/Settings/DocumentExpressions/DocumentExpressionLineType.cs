/*
 * Defines a domain table for document-expression line types. Just before values load, it provides
 * three fixed entries: None, Value and Summation. Each entry carries its Portuguese description.
 */
using System.Collections.Generic;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Settings.DocumentExpressions
{
    public class DocumentExpressionLineType : TableAdapterDomain<DocumentExpressionLineTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentExpressionLineType");
        }

        public DocumentExpressionLineType() : base(Definition.TableName)
        {
            OnBeforeLoadValues += DocumentExpressionLineType_OnBeforeLoadValues;
        }
     
        /// <summary>
        /// Replaces InicialValues on every OnBeforeLoadValues event with a new three-item list in
        /// enum order.
        /// </summary>
        private void DocumentExpressionLineType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new DocumentExpressionLineType{ID=DocumentExpressionLineTypeEnum.None, Description="Não Definido"},
                new DocumentExpressionLineType{ID=DocumentExpressionLineTypeEnum.Value, Description="Valor"},
                new DocumentExpressionLineType{ID=DocumentExpressionLineTypeEnum.Summation, Description="Somatório"}
            };
        }
    }
}
