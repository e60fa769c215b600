/*
 * Defines the approval-flow status values and the places an approval flow can apply to, each value
 * carrying a Portuguese display Description.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Approvals;

public enum ApprovalFlowStatusEnum
{
    [Description("Não Informado")]
    None = 0,
    // the contract-modification query names the undefined status so
    NotDefinied = None,
    [Description("Pendente")]
    Pending = 1,
    /// <summary>
    /// Distinct from Pending: value 2 marks a step still waiting on a lower sequence, per its
    /// Description.
    /// </summary>
    [Description("Pendente de Sequência Inferior")]
    PengingSeq = 2,
    [Description("Pedido de Correção")]
    CorrectionRequest = 3,
    [Description("Aprovado")]
    Approve = 4,
    [Description("Reprovado")]
    Disaprove = 5,
    [Description("Cancelado")]
    Cancel = 6
}

public enum ApprovalPlaceEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Contrato")]
    Contract = 1,

    [Description("Adiantamento de Pagamento")]
    DownPayment = 2,

    [Description("Medição")]
    Measurement = 3,

    [Description("Retenção Técnica")]
    GuaranteePayment = 4,

    [Description("Aditivo do Contrato")]
    ContractAdditive = 5,

    [Description("Requisição de Compra")]
    RequestPurchase = 6,

    [Description("Cotação de Compra")]
    Quotation = 7,

    [Description("Distrato do Contrato")]
    DisagreementContract = 8,

    [Description("Documentos da Medição")]
    MeasurementDocuments = 9,

    [Description("Alteração Contratual")]
    ContractModification = 10,

    // the older callers name the undefined place so
    INVALIDO = None
}
