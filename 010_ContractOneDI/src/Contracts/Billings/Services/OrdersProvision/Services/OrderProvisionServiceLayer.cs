/*
 * Provisions a sales order through the Service Layer instead of COM objects. Each public call
 * validates params, caches the contract's CompanySource and opens a Service Layer instance with
 * that company's password. On that instance it builds a document repository and an approval
 * service, and a factory produces a DocumentMark from a billing or a measurement apportionment.
 * Both cases meet in one core method that activates approval templates, copies approval requests
 * into the document's expando, posts it and disables the templates.
 */
namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Services
{
    using System.Linq;
    using ContractOne.DI.Contracts.Billings.Domain;
    using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Factories;
    using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
    using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.ServiceParams;
    using ContractOne.DI.Sbo.ApprovationSbo;
    using ContractOne.DI.Sbo.ServiceLayer;
    using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Approvals;
    using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents;
    using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents.Repositories;
    using ContractOne.DI.Settings;
    using SapHanaServiceLayerClient.Domain.B1;

    public class OrderProvisionServiceLayer : IOrderProvisionService
    {
        /// <summary>
        /// Set at the start of each public call and read later in the same call by SetBplId. It
        /// stays unset until a public method runs.
        /// </summary>
        private CompanySource _companySource;
        private IOrderProvisionServiceParams _servParams;
        private IProvisionHelper _helper;

        public OrderProvisionServiceLayer(IOrderProvisionServiceParams servParams, IProvisionHelper provisionHelper)
        {
            _servParams = servParams;
            _helper = provisionHelper;
        }
        
        /// <summary>
        /// Contract, contract line and setting are all required. The contract also supplies the
        /// company whose password opens the Service Layer session.
        /// </summary>
        public IOrderProvisionReturn ProvisionSalesOrder(Billing billing)
        {
            _servParams.ValidParams();
            _companySource = _servParams.Contract.GetCompanySource();

            var serviceLayer = SboServiceLayer.GetInstance(_companySource.Password);
            var repositoryMarketing = new DocumentMarkRepository(serviceLayer);
            var approvationSbo = new ApprovationSboServiceLayer(serviceLayer);

            var factoryOrderProvision = new OrderProvisionFacServLayer(repositoryMarketing, _helper);
            var salesOrder = factoryOrderProvision.GetSalesOrder<DocumentMark>(billing, _servParams.Contract, _servParams.ContractLine, _servParams.Setting);
            return ActiveModelAndProvision(billing, salesOrder, repositoryMarketing, approvationSbo);
        }

        /// <summary>
        /// Grouped variant with the same setup, but without a contract line and with the group
        /// factory.
        /// </summary>
        public IOrderProvisionReturn ProvisionSalesOrderGroup(MeasurementApportionment msrApportionment)
        {
            _servParams.ValidParamsGroup();
            _companySource = _servParams.Contract.GetCompanySource();
            
            var serviceLayer = SboServiceLayer.GetInstance(_companySource.Password);
            var repositoryMarketing = new DocumentMarkRepository(serviceLayer);
            var approvationSbo = new ApprovationSboServiceLayer(serviceLayer);
                        
            var factoryOrderProvision = new OrderProvisionGroupFacServLayer(repositoryMarketing, _helper);
            var salesOrder = factoryOrderProvision.GetSalesOrder<DocumentMark>(msrApportionment, _servParams.Contract, _servParams.Setting);
            return ActiveModelAndProvision(msrApportionment, salesOrder, repositoryMarketing, approvationSbo);
        }

        /// <summary>
        /// Ids come from the first billing line, so Lines must not be empty.
        /// </summary>
        private IOrderProvisionReturn ActiveModelAndProvision(Billing billing, DocumentMark salesOrder, IDocumentMarkRepository repository, IApprovationSboService appSboService)
        {
            var line = billing.Lines.FirstOrDefault();
            var appSboParams = new ApprovationSboParams()
            {
                ContractId = billing.ContractId,
                MeasurementId = line.MeasurementId,
                InstallmentId = line.InstallmentId,
                DownpaymentId = 0
            };

            return ActiveModelAndProvision(salesOrder, appSboParams, repository, appSboService);
        }

        /// <summary>
        /// A grouped order is tied to the measurement only, so InstallmentId and DownpaymentId are
        /// 0.
        /// </summary>
        private IOrderProvisionReturn ActiveModelAndProvision(MeasurementApportionment msrApp, DocumentMark salesOrder, IDocumentMarkRepository repository, IApprovationSboService appSboService)
        {
            var appSboParams = new ApprovationSboParams()
            {
                ContractId = msrApp.ContractId,
                MeasurementId = msrApp.MeasurementId,
                InstallmentId = 0,
                DownpaymentId = 0,
            };

            return ActiveModelAndProvision(salesOrder, appSboParams, repository, appSboService);
        }

        /// <summary>
        /// Approval templates are activated and checked before the document is sent, and only the
        /// templates returned here are disabled afterwards, even if Add throws.
        /// </summary>
        private IOrderProvisionReturn ActiveModelAndProvision(DocumentMark salesOrder, ApprovationSboParams appSboParams, IDocumentMarkRepository repository, IApprovationSboService appSboService)
        {
            var approvationTemplates = appSboService.ActiveAndCheckApproval<ApprovalTemplateSbo, DocumentMark>(salesOrder, appSboParams);
            var preInvoiceStatus = appSboService.PreInvoiceStatus;

            int docEntryResult;
            try
            {
                // Must run before Provision because Add sends DocumentMarkExpando. It sits inside
                // the try so templates are still disabled if copying the requests fails.
                salesOrder.FillDocExpandoWithAppRequests();
                docEntryResult = Provision(salesOrder, repository);
            }
            finally
            {
                appSboService.DisableApprovalTemplates<ApprovalTemplateSbo>(approvationTemplates);
            }
            
            return new OrderProvisionReturn(docEntryResult, preInvoiceStatus);
        }

        /// <summary>
        /// The document is always posted to Orders, but the new key is read from the path
        /// GetPathEntite picks, which is PreInvoice when approval requests exist.
        /// </summary>
        private int Provision(DocumentMark document, IDocumentMarkRepository repository)
        {
            SetBplId(document);
            repository.Add(ServiceLayerPathEntitiesEnum.Orders, document.DocumentMarkExpando);
            return repository.GetNewObjectKey(_helper.GetPathEntite(document));
        }

        /// <summary>
        /// Uses the CompanySource cached by the public call instead of reloading it. With tax logon
        /// the branch is left untouched.
        /// </summary>
        private void SetBplId(DocumentMark document)
        {
            if (!_servParams.Setting.UseTaxLogon)
            {
                _helper.ValidBplIfIsMultiBranch(_companySource);
                document.BPL_IDAssignedToInvoice = _companySource.BusinessPlaceId;
            }
        }
    }
}
