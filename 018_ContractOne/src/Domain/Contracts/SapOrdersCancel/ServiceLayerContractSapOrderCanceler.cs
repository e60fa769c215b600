/*
 * Cancels one sales or purchase order asynchronously through the Service Layer document service.
 * The order is fetched first, and a missing order throws. An order that is open and not flagged
 * cancelled is cancelled; any other order is left as it is without error, so calling again for an
 * order that is already cancelled or closed does nothing.
 */
using System;
using System.Threading.Tasks;
using ContractOne.Common.Localizations;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.Contracts.SapOrdersCancel
{
	public class ServiceLayerContractSapOrderCanceler : IContractSapOrderCanceler
	{
		private const string DocumentStatusOpen = "bost_Open";
		private const string CanceledYes = "Y";
		private readonly IDocumentService _documentService;

		public ServiceLayerContractSapOrderCanceler(IDocumentService documentService)
		{
			_documentService = documentService;
		}

		public async Task EnsureOrderCanceledAsync(ServiceLayerUserCredentials userCredentials, SapOrderType orderType, int docEntry)
		{
			ServiceLayerPathEntities pathEntity = GetPathEntity(orderType);
			Document order = await _documentService.GetDocumentAsync(userCredentials, pathEntity, docEntry).ConfigureAwait(continueOnCapturedContext: false);

			if (order == null)
				throw new Exception(LanguageExtension.i18n("Não foi possível localizar o pedido Nº [{0}] no SAP.", docEntry));

			if (IsOpen(order))
				await _documentService.CancelDocumentAsync(userCredentials, pathEntity, docEntry)
					.ConfigureAwait(continueOnCapturedContext: false);
		}

		private static ServiceLayerPathEntities GetPathEntity(SapOrderType orderType) =>
			orderType == SapOrderType.Sales
				? ServiceLayerPathEntities.Orders
				: ServiceLayerPathEntities.PurchaseOrders;

		/// <summary>
		/// Both conditions must hold: DocumentStatus equal to bost_Open and Cancelled not equal to
		/// Y. A closed order, for example, returns false and is skipped.
		/// </summary>
		private static bool IsOpen(Document document) =>
			document.DocumentStatus == DocumentStatusOpen && document.Cancelled != CanceledYes;
	}
}
