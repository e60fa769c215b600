/*
 * Provides contract operations: loading one or many contracts by id with a not-found check, saving
 * updates together with a status-change record in one transaction, reading header user fields, and
 * closing contracts once their lines are finalized. Closing goes through
 * CloseContractIfNotPending. That method only changes the in-memory status and marks undertaking
 * products available; callers such as UpdateStatusContractIfAmountFinalized then persist the
 * contract with Update. For consumer contracts with the NotCloseContractPendingDocLinked setting,
 * closing first runs the delivery checks, which throw rather than return a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Sbo;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using ContractOne.Domain.Contracts.ContractLineDeliveries;
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Contracts.ContractStatusChanges;
using ContractOne.Domain.Contracts.Exceptions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using static ContractOne.Domain.UserFieldsDoc.UserFieldDWithValueParams;
using static ContractOne.Common.Localizations.LanguageExtension;

using UserFieldDocumentLineTypeEnum = ContractOne.Domain.UserFieldsDoc.UserFieldDocumentLineTypeEnum;
namespace ContractOne.Domain.Contracts
{
	public class ContractService : IContractService
	{
		private readonly IContractRepository _contractRepository;
		private readonly IContractUndertakingService _contractUndertakingService;
		private readonly IContractLineDeliveryService _contractLineDeliveryService;
		private readonly IUserFieldDService _userFieldDService;
		private readonly IContractStatusChangeService _contractStatusChangeService;
		private readonly ITransactionControl _transactionControl;

		public ContractService(IContractRepository contractRepository,
							   IContractUndertakingService contractUndertakingService,
							   IContractLineDeliveryService contractLineDeliveryService,
							   IUserFieldDService userFieldDService,
							   IContractStatusChangeService contractStatusChangeService,
							   ITransactionControl transactionControl)
		{
			_contractRepository = contractRepository;
			_contractUndertakingService = contractUndertakingService;
			_contractLineDeliveryService = contractLineDeliveryService;
			_userFieldDService = userFieldDService;
			_contractStatusChangeService = contractStatusChangeService;
			_transactionControl = transactionControl;
		}

		/// <summary>
		/// Turns a null repository result into an exception, so callers always receive a non-null
		/// contract; the message carries the requested id.
		/// </summary>
		public Contract Get(int id)
		{
			Contract contract = _contractRepository.Get(id);
			
			if (contract == null)
				throw new Exception(i18n("Contrato Nº [{0}] não encontrado.", id));

			return contract;
		}

		/// <summary>
		/// Removes duplicate ids with GroupBy, fetches them in batches of at most 2000 per
		/// repository call, then checks that every requested id came back. With 4500 distinct ids,
		/// three calls go out, with 2000, 2000 and 500 ids.
		/// </summary>
		public List<Contract> GetContracts(IEnumerable<int> contractIds)
		{
			List<Contract> contracts = new List<Contract>();
			List<int> contractIdsPerQuery = new List<int>();
			var contractsDistincts = contractIds.GroupBy(contractId => contractId);
			
			foreach (var contractDistinct in contractsDistincts)
			{
				contractIdsPerQuery.Add(contractDistinct.Key);
				
				// A full batch is sent and the list is cleared, so the next distinct id starts a
				// new batch.
				if (contractIdsPerQuery.Count == 2000)
				{
					contracts.AddRange(_contractRepository.GetByIds(contractIdsPerQuery));
					contractIdsPerQuery.Clear();
				}
			}
			
			// Sends the leftover ids. This call also runs when nothing is left over, for example
			// with no ids at all or exactly 2000 distinct ids, and then receives an empty list.
			contracts.AddRange(_contractRepository.GetByIds(contractIdsPerQuery));
			
			// Validates against the original input, which may contain duplicates, not against the
			// distinct batches.
			ValidateReturnedContracts(contractIds, contracts);

			return contracts;
		}

		public void Add(Contract contract)
		{
			_contractRepository.Add(contract);
		}
		
		/// <summary>
		/// The status-change record is written before the contract row, and both calls share one
		/// transaction. Complete is reached only if neither call throws.
		/// </summary>
		public void Update(Contract contract)
		{
			using (ITransactionControl trans = _transactionControl.StartTrans())
			{
				_contractStatusChangeService.AddIfChanged(contract.Id, contract.ContractStatusEnum);
				
				_contractRepository.Update(contract);

				trans.Complete();
			}
		}
		
		public List<Contract> GetAllContracts()
		{
			return _contractRepository.GetAllContracts();
		}

		public List<Contract> GetAllContractsError(List<int> contracErro)
		{
			return _contractRepository.GetAllContractsError(contracErro);
		}

		/// <summary>
		/// Replaces the contract's temporary user fields rather than appending to them, so earlier
		/// values do not survive a second call.
		/// </summary>
		public void FillUserFieldsTempInContract(Contract contract, eYesNo existOnSap)
		{
			List<UserFieldD> userFieldDs = GetUserFieldsWithValue(contract.Id, existOnSap);

			contract.UserFieldsTemp.Clear();
			contract.UserFieldsTemp.AddRange(userFieldDs); 
		}

		/// <summary>
		/// Builds the parameters for header-level user fields of the contract place, keyed by the
		/// Id column equal to contractId; existOnSap is passed through unchanged.
		/// </summary>
		public List<UserFieldD> GetUserFieldsWithValue(int contractId, eYesNo existOnSap)
		{
			IUserFieldDWithValueParamsBuilder builder = new UserFieldDWithValueParamsBuilder();
			builder.SetKeyFieldName("Id")
				   .SetKeyValue(contractId)
				   .SetPlace(ApprovalPlaceEnum.Contract)
				   .SetLineType(UserFieldDocumentLineTypeEnum.Header);
			
			return _userFieldDService.GetUserFieldsWithValue(builder, existOnSap);
		}
		
		/// <summary>
		/// Only provider contracts flagged CloseWhenBalanceIsZero are handled. Update runs whenever
		/// that flag check passes, whether or not the contract was actually closed.
		/// </summary>
		public void UpdateStatusContractIfAmountFinalized(Contract contract, Setting setting)
		{
			if (contract.IsProviderContract() && contract.CloseWhenBalanceIsZero)
			{
				CloseContractIfNotPending(contract, setting);
				Update(contract);
			}
		}
		
		/// <summary>
		/// Same flow as UpdateStatusContractIfAmountFinalized but without the provider check, so
		/// consumer contracts are handled as well.
		/// </summary>
		public void CloseContractIfAmountFinalized(Contract contract, Setting setting)
		{
			if (contract.CloseWhenBalanceIsZero)
			{
				CloseContractIfNotPending(contract, setting);
				Update(contract);
			}
		}

		/// <summary>
		/// Passing notValidBalance as true skips the AllLinesFinalized query, so the contract
		/// closes whatever balance remains. An already closed contract returns before the checks or
		/// the product release run. A failing pending-document check throws and leaves the status
		/// unchanged. Nothing is saved here; the caller must call Update.
		/// </summary>
		public void CloseContractIfNotPending(Contract contract, Setting setting, bool notValidBalance = false)
		{
			if (notValidBalance || _contractRepository.AllLinesFinalized(contract.Id))
			{
				if (contract.IsClosed())
					return;

				if (contract.IsConstumerContract() && setting.NotCloseContractPendingDocLinked)
					CheckPendingLinkedDocument(contract.Id);

				contract.ContractStatusEnum = ContractStatusEnum.Closed;

				SetProductsAvailable(contract.Id);
			}
		}

		/// <summary>
		/// Marks products available for each undertaking of the contract; with no undertakings
		/// nothing happens.
		/// </summary>
		public void SetProductsAvailable(int contractId)
		{
			List<int> contractUndertakingIds = _contractUndertakingService.GetContractUndertakingIdsByContractId(contractId);
			
			foreach (int contractUndertakingId in contractUndertakingIds)
				_contractUndertakingService.SetProductsAvailable(contractUndertakingId);
		}
		
		/// <summary>
		/// Throws on the first delivery whose sales order GetSboDeliveryLines reports as pending
		/// return. An empty errorMessage selects the exception's default message instead of a
		/// custom one.
		/// </summary>
		public void CheckDeliveryWithoutDevolution(int contractId, string errorMessage = "")
		{
			var deliveries = _contractLineDeliveryService.GetByContractId(contractId);

			foreach (var delivery in deliveries)
			{
				bool itemPendingDevolution = _contractLineDeliveryService.GetSboDeliveryLines(delivery.SalesOrderId);

				if (itemPendingDevolution)
				{
					if (!string.IsNullOrEmpty(errorMessage))
						throw new ContractItemPendingReturnException(errorMessage);

					throw new ContractItemPendingReturnException();
				}
			}
		}

		/// <summary>
		/// Makes a single query for open orders derived from the contract's deliveries. It follows
		/// the same custom-or-default message rule as CheckDeliveryWithoutDevolution.
		/// </summary>
		public void CheckDeliveryWithOpenOrders(int contractId, string errorMessage = "")
		{
			bool hasDeliveryOpen = _contractLineDeliveryService.GetDeliveriesWithOpenOrders(contractId);

			if (hasDeliveryOpen)
			{
				if (!string.IsNullOrEmpty(errorMessage))
					throw new ContractHasItemDeliveredWithPendingDevolutionException(errorMessage);

				throw new ContractHasItemDeliveredWithPendingDevolutionException();
			}
		}

		/// <summary>
		/// The return check runs before the open-order check, so when both conditions hold, the
		/// delivery message is the one thrown. Both messages embed the contract id and a line
		/// break.
		/// </summary>
		public void CheckPendingLinkedDocument(int contractId)
		{
			string messageDelivery = i18n("Não foi possível encerrar o contrato [{0}]{1}O mesmo possui item entregue com pendência de devolução.", contractId, Environment.NewLine);
			string messageOrder = i18n("Não foi possível encerrar o contrato [{0}]{1}O mesmo possui pedido de venda com status em aberto derivado de entrega.", contractId, Environment.NewLine);
			
			CheckDeliveryWithoutDevolution(contractId, messageDelivery);
			CheckDeliveryWithOpenOrders(contractId, messageOrder);
		}

		/// <summary>
		/// Compares by id only, and returnedIds is re-enumerated for each input id. A missing id
		/// that was passed twice is listed twice: inputs 5, 5, 7 with only 7 returned give "5, 5"
		/// in the message.
		/// </summary>
		private void ValidateReturnedContracts(IEnumerable<int> inputIds, List<Contract> returnedContracts)
		{
			// Identificar quais IDs estão ausentes
			IEnumerable<int> returnedIds = returnedContracts.Select(i => i.Id);
			List<int> missingIds = inputIds.Where(id => !returnedIds.Contains(id)).ToList();

			// Converter a lista de IDs em uma string separada por vírgula
			string missingIdsText = string.Join(", ", missingIds);

			// Verificar se há IDs ausentes
			if (missingIds.Any())
				throw new Exception(i18n("Contrato Nº [{0}] não encontrado.", missingIdsText));
		}
	}
}
