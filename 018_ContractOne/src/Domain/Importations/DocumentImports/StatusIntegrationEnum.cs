/*
 * Integration states from awaiting approval through approval or cancellation to generated order
 * and invoice returns, each with a Portuguese Description label.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Importations.DocumentImports
{
    public enum StatusIntegrationEnum
    {
        [Description("Nenhum")]
        None = 0,

        [Description("Aguardando aprovação")]
        WaintingApproval = 1,

        [Description("Aprovado")]
        Approved = 2,

        [Description("Cancelado")]
        Canceled = 3,

        [Description("Gerado Retorno do Pedido")]
        GeneratedReturnOrder = 4,

        [Description("Gerado Retorno da Nota")]
        GeneratedReturnInvoice = 5,

        /// <summary>
        /// Approval errors take 6, after the return states, so numeric order doesn't follow the
        /// workflow.
        /// </summary>
        [Description("Erro de aprovação")]
        Error = 6,
    }
}
