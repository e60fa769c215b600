/*
 * Holds two billing enums: month selection (current or last) and billing status. BillingStatusEnum
 * skips 1 to 4, so its only values are 0, 5 and 6.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.Billings
{
    public enum BillingMonthEnum
    {
        None = 0,
        CurrentMonth = 1,
        LastMonth = 2
    }

    public enum BillingStatusEnum
    {
        [Description("Não Definido")]
        None = 0,
        [Description("Pagamento Provisionado")]
        PaymentProvisioned = 5,        
        [Description("Cancelado")]
        Canceled = 6
    }
}
