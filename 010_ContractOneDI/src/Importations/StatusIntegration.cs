/*
 * Supplies integration statuses as a domain table keyed by StatusIntegrationEnum. The values run
 * from None through waiting for approval, approved and canceled, then the two generated-return
 * stages for order and invoice, and finally Error. Each instance attaches a handler in its
 * constructor that fills InicialValues with these seven rows when OnBeforeLoadValues is raised.
 * The table name is built from the class name in Definition.
 */
using System.Collections.Generic;
using ContractOne.Common;
using ContractOne.Common.Verifications;
using Obberel.DI;
using Obberel.DI.B1;

namespace ContractOne.DI.Importations
{
    public class StatusIntegration : TableAdapterDomain<StatusIntegrationEnum>
    {
        #region Construtores

        public StatusIntegration() : base(Definition.TableName)
        {
            OnBeforeLoadValues += StatusIntegration_OnBeforeLoadValues;
        }
        #endregion

        #region Eventos
        private void StatusIntegration_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each seed row is itself a new StatusIntegration, so each one also attaches the
            // handler in its own constructor.
            InicialValues = new List<TableAdapter> {
                new StatusIntegration() {ID = StatusIntegrationEnum.None , Description = "Nenhum" },
                new StatusIntegration() {ID = StatusIntegrationEnum.Waintingapproval , Description = "Aguardando aprovação" },
                new StatusIntegration() {ID = StatusIntegrationEnum.Approved , Description = "Aprovado" },
                new StatusIntegration() {ID = StatusIntegrationEnum.Canceled , Description = "Cancelado" },
                new StatusIntegration() {ID = StatusIntegrationEnum.GeneratedReturnOrder , Description = "Gerado Retorno do Pedido" },
                new StatusIntegration() {ID = StatusIntegrationEnum.GeneratedReturnInvoice , Description = "Gerado Retorno da Nota" },
                new StatusIntegration() {ID = StatusIntegrationEnum.Error , Description = "Erro de aprovação" }
            };
        }
        #endregion

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(StatusIntegration));
        }
    }
}
