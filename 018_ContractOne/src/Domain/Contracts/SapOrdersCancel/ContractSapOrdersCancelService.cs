/*
 * Finds and cancels the SAP orders tied to a contract: sales orders through its measurement
 * apportionments, purchase orders through its measurements. A record is a candidate when it is not
 * cancelled locally and its order is neither closed nor cancelled; a candidate with a linked
 * invoice is recorded in the result and skipped. Orders are cancelled one at a time through the
 * injected canceler. The local record is marked and saved only after a successful call, so a
 * failed order leaves its record unchanged and its error in the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.Contracts.SapOrdersCancel
{
	public class ContractSapOrdersCancelService : IContractSapOrdersCancelService
	{
		private readonly IMeasurementRepository _measurementRepository;
		private readonly IMeasurementApportionmentRepository _measurementApportionmentRepository;
		private readonly IContractSapOrderCanceler _orderCanceler;

		public ContractSapOrdersCancelService(IMeasurementRepository measurementRepository,
											  IMeasurementApportionmentRepository measurementApportionmentRepository,
											  IContractSapOrderCanceler orderCanceler)
		{
			_measurementRepository = measurementRepository;
			_measurementApportionmentRepository = measurementApportionmentRepository;
			_orderCanceler = orderCanceler;
		}

		/// <summary>
		/// True if at least one candidate has no linked invoice. Candidates with invoices do not
		/// count, because they would only be reported, not cancelled.
		/// </summary>
		public bool HasLinkedSapOrdersToCancel(int contractId, SapOrderType orderType)
		{
			if (orderType == SapOrderType.Sales)
				return GetSalesOrdersToCancel(contractId).Any(c => !HasSalesInvoiceLinked(c));

			return GetPurchaseOrdersToCancel(contractId).Any(c => !HasPurchaseInvoiceLinked(c));
		}

		/// <summary>
		/// A new result is created for each call, and any orderType other than Sales is handled as
		/// a purchase order.
		/// </summary>
		public async Task<ContractSapOrdersCancelResult> CancelLinkedSapOrdersAsync(int contractId, SapOrderType orderType, Lazy<ServiceLayerUserCredentials> userCredentials)
		{
			ContractSapOrdersCancelResult result = new ContractSapOrdersCancelResult();

			if (orderType == SapOrderType.Sales)
				await CancelSalesOrdersAsync(contractId, userCredentials, result).ConfigureAwait(false);
			else
				await CancelPurchaseOrdersAsync(contractId, userCredentials, result).ConfigureAwait(false);

			return result;
		}

		private async Task CancelSalesOrdersAsync(int contractId, Lazy<ServiceLayerUserCredentials> userCredentials, ContractSapOrdersCancelResult result)
		{
			foreach (MeasurementApportionment msrApportionment in GetSalesOrdersToCancel(contractId))
				await CancelSalesOrderAsync(msrApportionment, userCredentials, result).ConfigureAwait(false);
		}

		private List<MeasurementApportionment> GetSalesOrdersToCancel(int contractId) =>
			_measurementApportionmentRepository.GetByContractId(contractId)
				.Where(c => c.HasSalesOrderAtached()
							&& !c.IsCanceled
							&& !c.SalesOrderIsClosed()
							&& !c.SalesOrderIsCanceled()).ToList();

		/// <summary>
		/// The invoice check comes first, so an order with a linked invoice is never sent to the
		/// canceler.
		/// </summary>
		private async Task CancelSalesOrderAsync(MeasurementApportionment msrApportionment, Lazy<ServiceLayerUserCredentials> userCredentials, ContractSapOrdersCancelResult result)
		{
			if (HasSalesInvoiceLinked(msrApportionment))
			{
				result.AddOrderWithInvoiceLinked(msrApportionment.SalesOrderDocEntry);
				return;
			}

			if (!await TryCancelOrderAsync(userCredentials, SapOrderType.Sales, msrApportionment.SalesOrderDocEntry, result).ConfigureAwait(false))
				return;

			msrApportionment.SetStatusSalesOrderCanceled();
			_measurementApportionmentRepository.Update(msrApportionment);
		}

		/// <summary>
		/// Any positive count from the repository counts as a linked invoice.
		/// </summary>
		private bool HasSalesInvoiceLinked(MeasurementApportionment msrApportionment) =>
			_measurementApportionmentRepository.GetInvoiceLinkedOnMeasurementApportionment(msrApportionment.Id) > 0;

		private async Task CancelPurchaseOrdersAsync(int contractId, Lazy<ServiceLayerUserCredentials> userCredentials, ContractSapOrdersCancelResult result)
		{
			foreach (Measurement measurement in GetPurchaseOrdersToCancel(contractId))
				await CancelPurchaseOrderAsync(measurement, userCredentials, result).ConfigureAwait(false);
		}

		private List<Measurement> GetPurchaseOrdersToCancel(int contractId) =>
			_measurementRepository.GetByContractId(contractId)
				.Where(c => c.PurchaseOrderId != 0
							&& !c.IsCanceled()
							&& !c.PurchaseOrderIsClosed()
							&& !c.PurchaseOrderIsCanceled()).ToList();

		/// <summary>
		/// The measurement's PurchaseOrderId serves as the doc entry for the invoice lookup, the
		/// result and the canceler.
		/// </summary>
		private async Task CancelPurchaseOrderAsync(Measurement measurement, Lazy<ServiceLayerUserCredentials> userCredentials, ContractSapOrdersCancelResult result)
		{
			if (HasPurchaseInvoiceLinked(measurement))
			{
				result.AddOrderWithInvoiceLinked(measurement.PurchaseOrderId);
				return;
			}

			if (!await TryCancelOrderAsync(userCredentials, SapOrderType.Purchase, measurement.PurchaseOrderId, result).ConfigureAwait(false))
				return;

			measurement.SetStatusPurchaseOrderCanceled();
			_measurementRepository.Update(measurement);
		}

		private bool HasPurchaseInvoiceLinked(Measurement measurement) =>
			_measurementRepository.GetPurchaseInvoiceLinkedToPurchaseOrder(measurement.PurchaseOrderId) > 0;

		/// <summary>
		/// Every exception from the canceler is caught and stored under the doc entry with its
		/// message, and returning false stops the caller from marking the record cancelled. The
		/// Lazy credentials are read only here, and null is passed when no Lazy was given.
		/// </summary>
		private async Task<bool> TryCancelOrderAsync(Lazy<ServiceLayerUserCredentials> userCredentials, SapOrderType orderType, int docEntry, ContractSapOrdersCancelResult result)
		{
			try
			{
				await _orderCanceler.EnsureOrderCanceledAsync(userCredentials?.Value, orderType, docEntry)
					.ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex)
			{
				result.AddOrderNotCanceled(docEntry, ex.Message);
				return false;
			}

			return true;
		}
	}
}
