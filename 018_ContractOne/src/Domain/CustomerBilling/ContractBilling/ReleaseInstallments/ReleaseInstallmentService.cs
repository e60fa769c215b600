/*
 * Routes documents to release strategies. Documents are grouped by customer CardCode, and each
 * group goes to the first injected strategy whose CanHandle accepts the group's first document.
 * Each chosen strategy is then called once with all the documents collected for it. All strategies
 * share one BillingCalculationProcess, and their result entries are appended into a single
 * response.
 */
using ContractOne.Common.Sbo;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseReprocess;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Helpers.Retry;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using ContractOne.Domain.TransactionNotifications;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments
{
	public class ReleaseInstallmentService(IEnumerable<IReleaseInstallmentStrategy> strategies)
	: IReleaseInstallmentService
	{
		private readonly IEnumerable<IReleaseInstallmentStrategy> _strategies = strategies;

		public async Task<ContractOneResultResponse> AllowBilling(Action<int> progressBarArgs, IEnumerable<DocumentToAllowDto> documentToAllowDtos,
			bool sourceGroup)
		{
			var billingCalcProcess = new BillingCalculationProcess();

			var documentsByStrategy = GroupDocumentsByStrategy(documentToAllowDtos, sourceGroup);
			return await ExecuteStrategies(progressBarArgs,
				documentsByStrategy,
				billingCalcProcess).ConfigureAwait(false);
		}

		/// <summary>
		/// Only a group's first document is tested, so a customer with a grouped document followed
		/// by a simple one sends both to whichever strategy accepts the grouped one. A group no
		/// strategy accepts is skipped and its documents add nothing to the response. Empty input
		/// yields an empty dictionary and a response with no results.
		/// </summary>
		private Dictionary<IReleaseInstallmentStrategy, List<DocumentToAllowDto>> GroupDocumentsByStrategy(
			IEnumerable<DocumentToAllowDto> documentToAllowDtos, bool sourceGroup)
		{
            var documentsByStrategy = new Dictionary<IReleaseInstallmentStrategy, List<DocumentToAllowDto>>();
			foreach (var documentsByCustomer in documentToAllowDtos.GroupBy(c => c.CardCode))
			{
                var firstDocument = documentsByCustomer.FirstOrDefault();
                // The order of the injected strategies decides the winner whenever more than one
                // CanHandle returns true.
                var strategy = _strategies.FirstOrDefault(s => s.CanHandle(firstDocument, sourceGroup));

				if (strategy == null)
				{
					continue;
				}

                if (!documentsByStrategy.ContainsKey(strategy))
					documentsByStrategy[strategy] = [];

				documentsByStrategy[strategy].AddRange(documentsByCustomer);
			}
			return documentsByStrategy;
		}

		private static async Task<ContractOneResultResponse> ExecuteStrategies(Action<int> progressBarArgs,
			Dictionary<IReleaseInstallmentStrategy, List<DocumentToAllowDto>> documentsByStrategy, BillingCalculationProcess billingCalcProcess)
		{
			ContractOneResultResponse response = new ();
			// Strategies run one after another; an exception from one stops the rest, and no
			// partial response is returned.
			foreach (var (strategy, documents) in documentsByStrategy)
			{
				var strategyResponse = await strategy.AllowBilling(progressBarArgs, documents, billingCalcProcess).ConfigureAwait(false);
				response.result.AddRange(strategyResponse.result);
			}
			return response;
		}
	}
}
