/*
 * Collects the outcome of cancelling a contract's linked orders and turns it into user messages.
 * It keeps two sets of doc entries: orders skipped because an invoice is linked, and orders whose
 * cancellation failed, each with its error text. Both collections only grow, are exposed
 * read-only, and each message method returns an empty string when its collection is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Contracts.SapOrdersCancel
{
	public class ContractSapOrdersCancelResult
	{
		private readonly List<int> _ordersWithInvoiceLinked = new List<int>();
		private readonly Dictionary<int, string> _ordersNotCanceled = new Dictionary<int, string>();

		public IReadOnlyCollection<int> OrdersWithInvoiceLinked => _ordersWithInvoiceLinked;

		public IReadOnlyDictionary<int, string> OrdersNotCanceled => _ordersNotCanceled;

		public bool HasOrdersWithInvoiceLinked => _ordersWithInvoiceLinked.Any();

		public bool HasOrdersNotCanceled => _ordersNotCanceled.Any();

		/// <summary>
		/// Uses indexer assignment, so a repeated doc entry keeps only its latest error message
		/// instead of throwing.
		/// </summary>
		public void AddOrderNotCanceled(int orderDocEntry, string errorMessage)
		{
			_ordersNotCanceled[orderDocEntry] = errorMessage;
		}

		/// <summary>
		/// Ignores duplicates and keeps first-insertion order, which is the order shown in the
		/// invoice message.
		/// </summary>
		public void AddOrderWithInvoiceLinked(int orderDocEntry)
		{
			if (!_ordersWithInvoiceLinked.Contains(orderDocEntry))
				_ordersWithInvoiceLinked.Add(orderDocEntry);
		}

		public bool IsOrderWithInvoiceLinked(int orderDocEntry)
		{
			return _ordersWithInvoiceLinked.Contains(orderDocEntry);
		}

		public string GetInvoiceLinkedMessage()
		{
			if (!HasOrdersWithInvoiceLinked)
				return string.Empty;

			string orders = string.Join(", ", _ordersWithInvoiceLinked);
			
			return i18n("O(s) pedido(s) [{0}] não foi(foram) cancelado(s) por possuir(em) nota fiscal emitida.{1}O cancelamento da nota fiscal deverá ser realizado fora do produto.",
						orders, System.Environment.NewLine);
		}

		/// <summary>
		/// Returns empty when no order failed, even if some were skipped for invoices. When text is
		/// built, the listed orders combine both sets without duplicates, so failed 10 plus
		/// invoiced 12 gives [10, 12], but only failed orders get a detail line with their error.
		/// </summary>
		public string GetOrdersNotCanceledMessage(int contractId)
		{
			if (!HasOrdersNotCanceled)
				return string.Empty;
			
			IEnumerable<int> ordersNotCanceled = _ordersNotCanceled.Keys
				   .Concat(_ordersWithInvoiceLinked)
				   .Distinct();
			
			List<string> lines;
			
			lines = new List<string>
			{
				i18n("O contrato [{0}] foi encerrado, porém existem pedidos não cancelados:", contractId),
				i18n("Nem todos os pedidos foram cancelados."),
				i18n("Pedido(s) não cancelado(s): [{0}]", string.Join(", ", ordersNotCanceled))
			};

			lines.AddRange(_ordersNotCanceled.Select(currentOrder
													   => i18n("Pedido [{0}]: {1}", currentOrder.Key,
															   currentOrder.Value)));

			return string.Join(Environment.NewLine, lines);
		}
	}
}
