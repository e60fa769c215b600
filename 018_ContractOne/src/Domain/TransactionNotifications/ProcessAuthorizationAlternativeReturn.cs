/*
 * Carries a document entry number and a pre-invoice status as the result of processing an
 * authorization alternative.
 */
using ContractOne.Domain.Billings;

namespace ContractOne.Domain.TransactionNotifications
{
    public class ProcessAuthorizationAlternativeReturn : IProcessAuthorizationAlternativeReturn
    {
        public int DocEntry { get; set; }
        public PreInvoiceStatusEnum PreInvoiceStatusEnum { get; set; }
    }
}
