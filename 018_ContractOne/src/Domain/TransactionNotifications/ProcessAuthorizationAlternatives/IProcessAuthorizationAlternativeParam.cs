/*
 * Parameter shape passed to the repository's GetProcessAuthorizations: a Remarks string and four
 * int ids, all read-write.
 */
namespace ContractOne.Domain.TransactionNotifications.ProcessAuthorizationAlternatives
{
    public interface IProcessAuthorizationAlternativeParam
    {
        string Remarks { get; set; }
        int ContractId { get; set; }
        int MeansumentId { get; set; }
        int InstallmentId { get; set; }
        int DownPaymentId { get; set; }
    }
}
