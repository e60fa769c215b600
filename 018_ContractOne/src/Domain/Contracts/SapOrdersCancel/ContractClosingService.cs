/*
 * Closes a contract together with the cancellation of its linked SAP orders.
 * RequiresSapOrdersCancelConfirmation is a dry run: it applies the same validations and reports
 * whether any order can be cancelled. CloseContractAsync validates, optionally cancels the orders,
 * then closes and saves the contract in a transaction and writes a log entry. The order type comes
 * from the contract kind and the settings: sales orders for consumer contracts, purchase orders
 * for provider contracts. Order cancellation runs before FinalizeContractStatus starts its
 * transaction.
 */
using System;
using System.Threading.Tasks;
using ContractOne.Domain.BaseLogEntities;
using ContractOne.Domain.BaseLogEntities.Enums;
using ContractOne.Domain.Contracts.ContractLogs;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Contracts.SapOrdersCancel
{
	public class ContractClosingService : IContractClosingService
	{
		private readonly ISettingService _settingService;
		private readonly IContractService _contractService;
		private readonly IContractRepository _contractRepository;
		private readonly IDisagreementContractService _disagreementContractService;
		private readonly ICompanySourceService _companySourceService;
		private readonly IContractSapOrdersCancelService _sapOrdersCancelService;
		private readonly ITransactionControl _transactionControl;
		private readonly IBaseLogEntityService _baseLogEntityService;

		public ContractClosingService(ISettingService settingService,
									  IContractService contractService,
									  IContractRepository contractRepository,
									  IDisagreementContractService disagreementContractService,
									  ICompanySourceService companySourceService,
									  IContractSapOrdersCancelService sapOrdersCancelService,
									  ITransactionControl transactionControl,
									  IBaseLogEntityService baseLogEntityService)
		{
			_settingService = settingService;
			_contractService = contractService;
			_contractRepository = contractRepository;
			_disagreementContractService = disagreementContractService;
			_companySourceService = companySourceService;
			_sapOrdersCancelService = sapOrdersCancelService;
			_transactionControl = transactionControl;
			_baseLogEntityService = baseLogEntityService;
		}

		/// <summary>
		/// Returns false without checking whether the contract can be closed when no order type
		/// applies, that is, when the contract is closed or the matching setting is off. Otherwise
		/// it throws if the contract cannot be closed, then reports whether any order without a
		/// linked invoice remains to cancel.
		/// </summary>
		public bool RequiresSapOrdersCancelConfirmation(int contractId)
		{
			Setting setting = _settingService.Get();

			ValidateDisagreementPending(contractId);

			Contract contract = _contractService.Get(contractId);
			SapOrderType? sapOrderTypeToCancel = GetSapOrderTypeToCancel(contract, setting);

			if (sapOrderTypeToCancel == null)
				return false;

			ValidateContractCanBeClosed(contract, setting);

			return _sapOrdersCancelService.HasLinkedSapOrdersToCancel(contract.Id, sapOrderTypeToCancel.Value);
		}

		/// <summary>
		/// The returned result is null when no order type applies or cancelLinkedSapOrders is
		/// false, so callers must check for null. Failures on single orders are collected in the
		/// result instead of thrown, and closing goes ahead after a partial cancellation.
		/// </summary>
		public async Task<ContractSapOrdersCancelResult> CloseContractAsync(int contractId, bool cancelLinkedSapOrders)
		{
			Setting setting = _settingService.Get();

			ValidateDisagreementPending(contractId);

			Contract contract = _contractService.Get(contractId);

			ContractSapOrdersCancelResult sapOrdersCancelResult = await	CancelLinkedSapOrdersAsync(contract, setting, cancelLinkedSapOrders)
				.ConfigureAwait(continueOnCapturedContext: false);
			
			FinalizeContractStatus(contract, setting);

			return sapOrdersCancelResult;
		}

		/// <summary>
		/// Null means no cancellation applies. A closed contract yields null whatever the settings,
		/// and a consumer contract is checked before a provider one.
		/// </summary>
		private static SapOrderType? GetSapOrderTypeToCancel(Contract contract, Setting setting)
		{
			if (contract.IsClosed())
				return null;

			if (contract.IsConstumerContract() && setting.CloseSalesOrdersWhenClosingContract)
				return SapOrderType.Sales;

			if (contract.IsProviderContract() && setting.ClosePurchaseOrdersWhenClosingContract)
				return SapOrderType.Purchase;

			return null;
		}

		private async Task<ContractSapOrdersCancelResult> CancelLinkedSapOrdersAsync(Contract contract, Setting setting, bool cancelLinkedSapOrders)
		{
			SapOrderType? orderType = GetSapOrderTypeToCancel(contract, setting);

			// Validation runs here only when cancellation will actually happen; otherwise the
			// closing rules are applied only inside FinalizeContractStatus.
			if (orderType == null || !cancelLinkedSapOrders)
				return null;

			ValidateContractCanBeClosed(contract, setting);

			// The credentials are wrapped in Lazy so the company-source lookup runs only if a
			// canceler reads Value. Without the Service Layer setting, the Lazy is null and the
			// canceler receives null credentials.
			Lazy<ServiceLayerUserCredentials> credentials = setting.UseServiceLayer
				? new Lazy<ServiceLayerUserCredentials>(() => _companySourceService.GetCompanySourceCredentialDto(contract.CompanyId).ServiceLayerUserCredentials)
				: null;

			return await _sapOrdersCancelService.CancelLinkedSapOrdersAsync(contract.Id, orderType.Value, credentials)
				.ConfigureAwait(continueOnCapturedContext: false);
		}

		private void ValidateDisagreementPending(int contractId)
		{
			if (_disagreementContractService.ExistDisagreementPendingOfAprovation(contractId))
				throw new Exception(i18n("Não é possível encerrar o contrato. Há distrato pendente de aprovação/correção"));
		}

		/// <summary>
		/// With CloseContractsWithBalance off, any unfinalized line blocks closing. Consumer
		/// contracts with NotCloseContractPendingDocLinked also run the delivery checks, which
		/// throw their own messages.
		/// </summary>
		private void ValidateContractCanBeClosed(Contract contract, Setting setting)
		{
			if (!setting.CloseContractsWithBalance && !_contractRepository.AllLinesFinalized(contract.Id))
				throw new Exception(i18n("O contrato {0} ainda possui saldo em aberto.", contract.Id));

			if (contract.IsConstumerContract() && setting.NotCloseContractPendingDocLinked)
				_contractService.CheckPendingLinkedDocument(contract.Id);
		}

		/// <summary>
		/// CloseContractsWithBalance is passed as notValidBalance, so when it is on, the contract
		/// closes without the balance query. Update runs before the IsClosed check, but the
		/// exception thrown afterwards stops Complete, so the log entry and the completion happen
		/// only for a closed contract.
		/// </summary>
		private void FinalizeContractStatus(Contract contract, Setting setting)
		{
			using (ITransactionControl trans = _transactionControl.StartTrans())
			{
				_contractService.CloseContractIfNotPending(contract, setting, setting.CloseContractsWithBalance);
				_contractService.Update(contract);

				if (!contract.IsClosed())
					throw new Exception(i18n("O contrato {0} ainda possui saldo em aberto.", contract.Id));

				_baseLogEntityService.Add<ContractLog, Contract>(contract, BaseLogEntityAction.CreatedOrUpdated);
				trans.Complete();
			}
		}
	}
}
