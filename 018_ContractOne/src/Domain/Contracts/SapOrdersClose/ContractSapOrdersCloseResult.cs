using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Contracts.SapOrdersClose
{
	/// <summary>
	/// Outcome of closing a contract's orders: the orders left open because an invoice is linked
	/// to them. The closing service keeps one result per order type it closed (null when it closed
	/// none of that type).
	/// </summary>
	public class ContractSapOrdersCloseResult
	{
		private readonly List<int> _ordersWithInvoiceLinked = new List<int>();

		public IReadOnlyCollection<int> OrdersWithInvoiceLinked => _ordersWithInvoiceLinked;

		public ContractSapOrdersCloseResult SalesOrderResult { get; set; }

		public ContractSapOrdersCloseResult PurchaseOrderResult { get; set; }

		public bool HasOrdersWithInvoiceLinked => _ordersWithInvoiceLinked.Any()
												  || SalesOrderResult?.HasOrdersWithInvoiceLinked == true
												  || PurchaseOrderResult?.HasOrdersWithInvoiceLinked == true;

		public void AddOrderWithInvoiceLinked(int orderDocEntry)
		{
			if (!_ordersWithInvoiceLinked.Contains(orderDocEntry))
				_ordersWithInvoiceLinked.Add(orderDocEntry);
		}
	}
}
