/*
 * Document object types with explicit negative values from -900 to -907. Code that casts them to
 * int depends on these numbers, and the default value 0 names no member.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts;

public enum ObjectTypeDocumentEnum
{
    [Description("Contrato")]
    Contract = -900,

    [Description("Requisição de Compra")]
    RequestPurchase = -901,

    [Description("Medição")]
    Measurement = -902,

    [Description("Aditivo do Contrato")]
    ContractAdditive = -903,

    [Description("Distrato do Contrato")]
    DisagreementContract = -904,

    [Description("Adiantamento de Pagamento")]
    DownPayment = -905,

    [Description("Cotação de Compra")]
    Quotation = -906,

    [Description("Retenção Técnica")]
    GuaranteePayment = -907
}
