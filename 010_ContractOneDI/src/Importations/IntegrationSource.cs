/*
 * Supplies the fixed list of integration sources as a domain table keyed by IntegrationSourceEnum,
 * pairing each source with its description. When OnBeforeLoadValues is raised, the handler
 * attached in the constructor fills InicialValues with six rows: None, the two quotation kinds,
 * the two order kinds and WebHook.
 */
using System.Collections.Generic;
using ContractOne.Common;
using ContractOne.Common.Verifications;
using Obberel.DI;
using Obberel.DI.B1;

namespace ContractOne.DI.Importations
{
    public class IntegrationSource : TableAdapterDomain<IntegrationSourceEnum>
    {
        #region Construtores

        public IntegrationSource() : base(Definition.TableName)
        {
            OnBeforeLoadValues += IntegrationType_OnBeforeLoadValues;
        }
        #endregion

        #region Eventos
        private void IntegrationType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each seed row is itself a new IntegrationSource, so each one also attaches the
            // handler in its own constructor.
            InicialValues = new List<TableAdapter> {
                new IntegrationSource() {ID = IntegrationSourceEnum.None , Description = "Nenhum" },
                new IntegrationSource() {ID = IntegrationSourceEnum.SalesQuotation , Description = "Cotação de venda" },
                new IntegrationSource() {ID = IntegrationSourceEnum.PurchaseQuotation , Description = " Oferta de compra" },
                new IntegrationSource() {ID = IntegrationSourceEnum.PurchaseOrder , Description = " Pedido de compra" },
                new IntegrationSource() {ID = IntegrationSourceEnum.SalesOrder , Description = "Pedido de venda" },
                new IntegrationSource() {ID = IntegrationSourceEnum.WebHook , Description = "WebHook" }
            };
        }
        #endregion
        public struct Definition
        {
            /// <summary>
            /// Derived from the class name through nameof, so renaming the class changes the table
            /// name used by the base constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(IntegrationSource));
        }
    }
}
