/*
 * Closes a contract after three guards: no disagreement may be awaiting approval, open balances
 * must be allowed or all lines finalized, and the status must actually reach closed. When the
 * Service Layer is in use, the linked ERP orders are closed first, outside any transaction,
 * through IContractSapOrdersCloseService. After that, the contract status is updated inside a
 * transaction, and the order-closing outcomes come back to the caller.
 */
using System;
using System.Threading.Tasks;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Contracts.SapOrdersClose
{
	/// <summary>
	/// Closes a contract and, through the Service Layer, the orders linked to it: a customer
	/// contract its sales orders, a supplier contract its purchase orders, each when its setting is
	/// on.
	/// </summary>
	public class ContractClosingService
	{
		private readonly ISettingService _settingService;
		private readonly IContractService _contractService;
		private readonly IContractRepository _contractRepository;
		private readonly IDisagreementContractService _disagreementContractService;
		private readonly ICompanySourceService _companySourceService;
		private readonly IContractSapOrdersCloseService _sapOrdersCloseService;
		private readonly ITransactionControl _transactionControl;

		public ContractClosingService(ISettingService settingService,
									  IContractService contractService,
									  IContractRepository contractRepository,
									  IDisagreementContractService disagreementContractService,
									  ICompanySourceService companySourceService,
									  IContractSapOrdersCloseService sapOrdersCloseService,
									  ITransactionControl transactionControl)
		{
			_settingService = settingService;
			_contractService = contractService;
			_contractRepository = contractRepository;
			_disagreementContractService = disagreementContractService;
			_companySourceService = companySourceService;
			_sapOrdersCloseService = sapOrdersCloseService;
			_transactionControl = transactionControl;
		}

		/// <summary>
		/// Orders are closed before the status transaction starts; the result holds one entry per
		/// order type closed (null for a type not closed).
		/// </summary>
		public async Task<ContractSapOrdersCloseResult> CloseContractAsync(int contractId)
		{
			// The settings are read once and used by every later check, so they stay consistent
			// within one call.
			Setting setting = _settingService.Get();

			// This check comes before the contract is even loaded, so a pending disagreement
			// blocks closing regardless of balance.
			if (_disagreementContractService.ExistDisagreementPendingOfAprovation(contractId))
				throw new Exception(i18n("Não é possível encerrar o contrato. Há distrato pendente de aprovação/correção"));

			Contract contract = _contractService.Get(contractId);

			// An open balance is allowed only when CloseContractsWithBalance is on. Otherwise,
			// unfinished lines stop the call before any order is touched.
			if (!setting.CloseContractsWithBalance && !_contractRepository.AllLinesFinalized(contract.Id))
				throw new Exception(i18n("O contrato {0} ainda possui saldo em aberto.", contract.Id));

			// The top-level result's own list stays empty. The order outcomes go into
			// SalesOrderResult and PurchaseOrderResult, and both stay null when orders are not
			// closed.
			ContractSapOrdersCloseResult result = new ContractSapOrdersCloseResult();

			// A contract that is already closed, or a setup without the Service Layer, skips order
			// closing entirely.
			if (setting.UseServiceLayer && !contract.IsClosed())
			{
				// The two checks are independent, so a contract that reports itself as both
				// customer and provider has both order kinds closed.
				if (contract.IsConstumerContract() && setting.CloseSalesOrdersWhenClosingContract)
					result.SalesOrderResult = await _sapOrdersCloseService.CloseLinkedSapOrdersAsync(contract.Id, SapOrderType.SalesOrder, GetCredentials(contract))
						.ConfigureAwait(false);

				if (contract.IsProviderContract() && setting.ClosePurchaseOrdersWhenClosingContract)
					result.PurchaseOrderResult = await _sapOrdersCloseService.CloseLinkedSapOrdersAsync(contract.Id, SapOrderType.PurchaseOrder, GetCredentials(contract))
						.ConfigureAwait(false);
			}

			// The transaction covers only the status update. Orders already closed above are not
			// reopened when it rolls back.
			using (ITransactionControl trans = _transactionControl.StartTrans())
			{
				// The balance flag is passed on, so the status decision follows the same rule as
				// the guard above.
				_contractService.CloseContractIfNotPending(contract, setting, setting.CloseContractsWithBalance);
				_contractService.Update(contract);

				// Throwing before Complete rolls the status update back.
				if (!contract.IsClosed())
					throw new Exception(i18n("O contrato {0} ainda possui saldo em aberto.", contract.Id));

				// The status change is kept only when the contract is confirmed closed.
				trans.Complete();
			}

			return result;
		}

		/// <summary>
		/// Credentials come from the contract's company and are fetched anew for each order type
		/// that is closed.
		/// </summary>
		private ServiceLayerUserCredentials GetCredentials(Contract contract) =>
			_companySourceService.GetCompanySourceCredentialDto(contract.CompanyId).ServiceLayerUserCredentials;
	}
}
