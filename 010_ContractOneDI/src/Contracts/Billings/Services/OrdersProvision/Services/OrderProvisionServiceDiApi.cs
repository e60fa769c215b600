/*
 * Provisions a sales order through the DI API COM objects. Each public call validates the injected
 * params and has a factory build a Documents object from a billing or from a measurement
 * apportionment. Both cases then go through one core method that activates approval templates,
 * adds the document with its branch set, reads the new key and disables the templates. Contract,
 * line and setting come from the injected params object, so it must be filled before either public
 * method is called.
 */
namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Services
{
    using System.Linq;
    using System.Runtime.InteropServices;
    using ContractOne.DI.Contracts.Billings.Domain;
    using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Factories;
    using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
    using ContractOne.DI.Sbo.ApprovationSbo;
    using ContractOne.DI.Sbo.Interfaces;
    using ContractOne.DI.Settings;
    using SAPbobsCOM;

    /// <summary>
    /// Serviço no provisionamento do documento SO (Pedido de Venda)
    /// </summary>
    public class OrderProvisionServiceDiApi : IOrderProvisionService
    {
        private ContractOne.DI.Contracts.Billings.Services.OrdersProvision.ServiceParams.IOrderProvisionServiceParams _servParams;
        private IProvisionHelper _helper;
        private ISboRepository _sboRepository;

        public OrderProvisionServiceDiApi(ContractOne.DI.Contracts.Billings.Services.OrdersProvision.ServiceParams.IOrderProvisionServiceParams servParams, IProvisionHelper provisionHelper, ISboRepository sboRepository)
        {
            _servParams = servParams;
            _helper = provisionHelper;
            _sboRepository = sboRepository;
        }

        /// <summary>
        /// Single-billing path: all three params must be set, because the factory also reads the
        /// contract line.
        /// </summary>
        public IOrderProvisionReturn ProvisionSalesOrder(Billing billing)
        {
            _servParams.ValidParams();
            var factoryOrderProvision = new OrderProvisionFacDiApi(_sboRepository, _helper); 

            var salesOrder = factoryOrderProvision.GetSalesOrder<Documents>(billing, _servParams.Contract, _servParams.ContractLine, _servParams.Setting);
            return ActiveModelAndProvision(salesOrder, billing);
        }

        /// <summary>
        /// Grouped path: it needs no contract line, and the order is built from the measurement
        /// apportionment instead of a billing.
        /// </summary>
        public IOrderProvisionReturn ProvisionSalesOrderGroup(MeasurementApportionment msrApportionment)
        {
            _servParams.ValidParamsGroup();
            var factoryOrderProvision = new OrderProvisionGroupFacDiApi(_sboRepository, _helper);

            var salesOrder = factoryOrderProvision.GetSalesOrder<Documents>(msrApportionment, _servParams.Contract, _servParams.Setting);
            return ActiveModelAndProvision(salesOrder, msrApportionment);
        }

        /// <summary>
        /// Measurement and installment ids come from the first billing line. Lines must not be
        /// empty; otherwise line is null and building the params throws.
        /// </summary>
        private IOrderProvisionReturn ActiveModelAndProvision(Documents salesOrder, Billing billing)
        {
            var messageError = "Erro ao tentar criar pedido de venda.";
            var line = billing.Lines.FirstOrDefault();
            var appSboParams = new ApprovationSboParams()
            {
                ContractId = billing.ContractId,
                MeasurementId = line.MeasurementId,
                InstallmentId = line.InstallmentId,
                DownpaymentId = 0
            };

            return ActiveModelAndProvision(salesOrder, appSboParams, billing.CompanyId, messageError);
        }
        
        /// <summary>
        /// A grouped order is tied to the measurement only, so InstallmentId and DownpaymentId are
        /// 0.
        /// </summary>
        private IOrderProvisionReturn ActiveModelAndProvision(Documents salesOrder, MeasurementApportionment msrApp)
        {
            var messageError = "Erro ao provisionar pedido agrupado";
            var appSboParams = new ApprovationSboParams()
            {
                ContractId = msrApp.ContractId,
                MeasurementId = msrApp.MeasurementId,
                InstallmentId = 0,
                DownpaymentId = 0,
            };

            return ActiveModelAndProvision(salesOrder, appSboParams, msrApp.CompanyId, messageError);
        }

        /// <summary>
        /// Order matters: approval templates are activated and checked before Add so the rules
        /// apply to this order, and the status is read before the add. Templates are disabled after
        /// Add, even if it throws; if Add throws, the COM object is not released.
        /// </summary>
        private IOrderProvisionReturn ActiveModelAndProvision(Documents salesOrder, IApprovationSboParams appSboParams, int companyId, string msgError)
        {
            var appSboService = new ApprovationSboService();
            appSboService.ActiveAndCheckApproval(salesOrder, appSboParams);
            var preInvoiceStatus = appSboService.PreInvoiceStatus;

            int docEntryResult;
            try
            {
                docEntryResult = Provision(salesOrder, companyId, msgError);
            }
            finally
            {
                appSboService.DisableApprovalTemplates();
            }

            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(salesOrder);
            return new OrderProvisionReturn(docEntryResult, preInvoiceStatus);
        }

        /// <summary>
        /// The branch is set before Add so it is saved with the document. GetNewObjectKey is read
        /// right after Add so it returns the key of this add.
        /// </summary>
        internal int Provision(Documents documentProvisionable, int companyId, string message = "Erro ao provisionar documento no SAP.")
        {
            SetBplId(documentProvisionable, companyId);
                        
            _sboRepository.Add(documentProvisionable, message);            
            return _sboRepository.GetNewObjectKey();
        }

        /// <summary>
        /// With tax logon the branch is left as the factory set it. Otherwise the company source is
        /// loaded by companyId, checked for multi-branch, and its BusinessPlaceId is written to the
        /// document.
        /// </summary>
        private void SetBplId(Documents documentProvisionable, int companyId)
        {
            if (!_servParams.Setting.UseTaxLogon)
            {
                var companySrc = Factory.DBContractOne.GetByKey<CompanySource>(companyId);
                _helper.ValidBplIfIsMultiBranch(companySrc);
                documentProvisionable.BPL_IDAssignedToInvoice = companySrc.BusinessPlaceId;
            }
        }
    }
}
