/*
 * Closes the ERP orders linked to one contract, one order at a time. For sales orders, the
 * candidates are the contract's measurement apportionments; for purchase orders, its measurements.
 * Each candidate is first checked for a linked invoice: an invoiced order is only recorded in the
 * result, and any other order is closed through IContractSapOrderCloser and then marked closed
 * locally.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.Contracts.SapOrdersClose
{
	/// <summary>
	/// Sales orders come from the contract's apportionments, purchase orders from its
	/// measurements. An order is closed only when it is still open and no invoice is linked to it;
	/// an invoiced order stays open and is reported in the result.
	/// </summary>
	public class ContractSapOrdersCloseService : IContractSapOrdersCloseService
	{
		private readonly IMeasurementRepository _measurementRepository;
		private readonly IMeasurementApportionmentRepository _measurementApportionmentRepository;
		private readonly IContractSapOrderCloser _orderCloser;

		public ContractSapOrdersCloseService(IMeasurementRepository measurementRepository,
											 IMeasurementApportionmentRepository measurementApportionmentRepository,
											 IContractSapOrderCloser orderCloser)
		{
			_measurementRepository = measurementRepository;
			_measurementApportionmentRepository = measurementApportionmentRepository;
			_orderCloser = orderCloser;
		}

		public async Task<ContractSapOrdersCloseResult> CloseLinkedSapOrdersAsync(int contractId, SapOrderType orderType, ServiceLayerUserCredentials credentials)
		{
			// Each call builds a new result, so outcomes from a sales run and a purchase run never
			// mix.
			ContractSapOrdersCloseResult result = new ContractSapOrdersCloseResult();

			// Any order type other than SalesOrder takes the purchase branch.
			if (orderType == SapOrderType.SalesOrder)
			{
				// The orders are awaited one after another. If one close throws, the remaining
				// orders are left as they are, and the orders already handled keep their updated
				// status.
				foreach (MeasurementApportionment msrApportionment in GetSalesOrdersToClose(contractId))
					await CloseSalesOrderAsync(msrApportionment, credentials, result).ConfigureAwait(false);
			}
			else
			{
				foreach (Measurement measurement in GetPurchaseOrdersToClose(contractId))
					await ClosePurchaseOrderAsync(measurement, credentials, result).ConfigureAwait(false);
			}

			return result;
		}

		/// <summary>
		/// An apportionment qualifies only when it has a sales order, is not canceled itself, and
		/// its order is neither closed nor canceled.
		/// </summary>
		private List<MeasurementApportionment> GetSalesOrdersToClose(int contractId) =>
			_measurementApportionmentRepository.GetByContractId(contractId)
				.Where(c => c.HasSalesOrderAtached()
							&& !c.IsCanceled
							&& !c.SalesOrderIsClosed()
							&& !c.SalesOrderIsCanceled()).ToList();

		private async Task CloseSalesOrderAsync(MeasurementApportionment msrApportionment, ServiceLayerUserCredentials credentials, ContractSapOrdersCloseResult result)
		{
			// A count above zero means an invoice is linked. The order is reported and left open.
			if (_measurementApportionmentRepository.GetInvoiceLinkedOnMeasurementApportionment(msrApportionment.Id) > 0)
			{
				result.AddOrderWithInvoiceLinked(msrApportionment.SalesOrderDocEntry);
				return;
			}

			await _orderCloser.EnsureOrderClosedAsync(credentials, SapOrderType.SalesOrder, msrApportionment.SalesOrderDocEntry)
				.ConfigureAwait(false);

			// The local status is set only after the closer returns, so a failed close leaves the
			// apportionment unchanged.
			msrApportionment.SetStatusSalesOrderClosed();
			_measurementApportionmentRepository.Update(msrApportionment);
		}

		private List<Measurement> GetPurchaseOrdersToClose(int contractId) =>
			_measurementRepository.GetByContractId(contractId)
				.Where(c => c.PurchaseOrderId != 0
							&& !c.IsCanceled()
							&& !c.PurchaseOrderIsClosed()
							&& !c.PurchaseOrderIsCanceled()).ToList();

		private async Task ClosePurchaseOrderAsync(Measurement measurement, ServiceLayerUserCredentials credentials, ContractSapOrdersCloseResult result)
		{
			if (_measurementRepository.GetPurchaseInvoiceLinkedToPurchaseOrder(measurement.PurchaseOrderId) > 0)
			{
				// The result ignores duplicate ids, so measurements that share an invoiced order
				// report it once.
				result.AddOrderWithInvoiceLinked(measurement.PurchaseOrderId);
				return;
			}

			await _orderCloser.EnsureOrderClosedAsync(credentials, SapOrderType.PurchaseOrder, measurement.PurchaseOrderId)
				.ConfigureAwait(false);

			// As with sales orders, the status is saved only after a successful close.
			measurement.SetStatusPurchaseOrderClosed();
			_measurementRepository.Update(measurement);
		}
	}
}
