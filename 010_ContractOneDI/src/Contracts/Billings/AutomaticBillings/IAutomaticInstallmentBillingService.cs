/*
 * Runs automatic billing once, asynchronously, and yields a summary; callers await the returned
 * task.
 */
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

namespace ContractOne.DI.Contracts.Billings.AutomaticBillings {
    public interface IAutomaticInstallmentBillingService {
        Task<AutomaticBillingSummary> Execute();
    }
}
