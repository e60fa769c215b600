/*
 * Cancels one sales or purchase order through the DI API COM objects and ignores the credentials
 * argument. It works synchronously and returns an already completed task. The order is loaded by
 * doc entry, raising the given message if it cannot be found, and then cancelled; the COM document
 * object is released whether or not those calls succeed.
 */
using System.Threading.Tasks;
using ContractOne.Common.Localizations;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.Contracts.SapOrdersCancel
{
	public class DiApiContractSapOrderCanceler : IContractSapOrderCanceler
	{
		private readonly ISboDiService _sboDiService;
		private readonly ITransactionControl _transactionControl;
		private readonly IConnectedSapCompany _connectedSapCompany;
		private readonly IConnectedUser _connectedUser;
		private readonly IDocumentService _documentService;

		public DiApiContractSapOrderCanceler(ISboDiService sboDiService,
											 ITransactionControl transactionControl,
											 IConnectedSapCompany connectedSapCompany,
											 IConnectedUser connectedUser,
											 IDocumentService documentService)
		{
			_sboDiService = sboDiService;
			_transactionControl = transactionControl;
			_connectedSapCompany = connectedSapCompany;
			_connectedUser = connectedUser;
			_documentService = documentService;
		}

		public Task EnsureOrderCanceledAsync(ServiceLayerUserCredentials userCredentials, SapOrderType orderType, int docEntry)
		{
			// The STA check runs before the company and document COM objects are obtained.
			_documentService.EnsureSTAThread();

			// openTransaction false asks the transaction control not to open a transaction for
			// this company.
			SAPbobsCOM.ICompany company = _transactionControl
				.Company<SAPbobsCOM.ICompany>(_connectedSapCompany, _connectedUser, openTransaction: false);

			SAPbobsCOM.BoObjectTypes objectType = orderType == SapOrderType.Sales
				? SAPbobsCOM.BoObjectTypes.oOrders
				: SAPbobsCOM.BoObjectTypes.oPurchaseOrders;

			SAPbobsCOM.IDocuments doc = _sboDiService.CreateDocument(company, objectType);

			try
			{
				_sboDiService.GetByKey(doc, docEntry, LanguageExtension.i18n("Não foi possível localizar o pedido Nº [{0}] no SAP.", docEntry));
				_sboDiService.CancelDocument(company, doc, string.Empty);
			}
			finally
			{
				_documentService.ReleaseComObject(doc);
			}

			return Task.CompletedTask;
		}
	}
}
