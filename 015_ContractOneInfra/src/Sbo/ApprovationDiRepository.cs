/*
 * Turns SAP Business One approval templates on for a contract context or a quotation context, and
 * can later turn the same templates off. Each activation call gets a fresh
 * ApprovalTemplatesService, empties the remembered template list, and runs a stored-procedure
 * object whose result rows carry CodeAuthorization values. For each usable code it loads the
 * template, sets IsActive to yes, saves it and records it. DisableApprovalTemplates walks that
 * list with the same service instance, so it only has an effect after an activation call on the
 * same repository instance.
 */
using ContractOne.Common;
using ContractOne.DI;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Sbo.TransactionNotification;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.Infra.Sbo
{
    public class ApprovationDiRepository : IApprovationDiRepository
    {
        /// <summary>
        /// Supplies the connected Company from which the company service, and through it the
        /// approval templates service, is obtained.
        /// </summary>
        private readonly ISboDiRepository _sboDiRepository;
        public ApprovationDiRepository(ISboDiRepository sboDiRepository)
        {
            _sboDiRepository = sboDiRepository;
            // Starts empty so that DisableApprovalTemplates called before any activation loops
            // over nothing.
            ApprovalTemplatesList = new List<ApprovalTemplate>();
        }

        /// <summary>
        /// Replaced on every activation call and reused by DisableApprovalTemplates to save the
        /// reverted templates.
        /// </summary>
        private ApprovalTemplatesService ApprovalTemplatesService { get; set; }
        /// <summary>
        /// Holds the templates switched on by the most recent activation call, in activation order.
        /// </summary>
        private List<ApprovalTemplate> ApprovalTemplatesList { get; set; }

        /// <summary>
        /// The `as` cast leaves the property null if the returned service is not an
        /// ApprovalTemplatesService; the activation loops then skip every row through the `?.` call
        /// and the null check.
        /// </summary>
        public void GetNewApprovalTemplatesService()
        {
            CompanyService companyService = _sboDiRepository.Company.GetCompanyService();
            ApprovalTemplatesService = companyService.GetBusinessService(ServiceTypes.ApprovalTemplatesService) as ApprovalTemplatesService;
        }

        public void ActiveApprovalTemplates(IApprovationSboParams appSboParam)
        {
            GetNewApprovalTemplatesService();
            // Dropping the previous call's templates means a later disable reverts only the
            // templates switched on by this call. Templates from earlier calls stay active in the
            // database.
            ApprovalTemplatesList.Clear();
            sp600_ProcessAuthorizationAlternative sp_processAuthorizationAlternative = ContractOne.DI.Factory.DBContractOne.CreateObject<sp600_ProcessAuthorizationAlternative>();
            sp_processAuthorizationAlternative.ContractId = appSboParam.ContractId;
            sp_processAuthorizationAlternative.MeansumentId = appSboParam.MeasurementId;
            sp_processAuthorizationAlternative.InstallmentId = appSboParam.InstallmentId;
            sp_processAuthorizationAlternative.DownPaymentId = appSboParam.DownpaymentId;
            sp_processAuthorizationAlternative.Execute(true);
            foreach (DataRow row in sp_processAuthorizationAlternative.Result.Rows)
            {
                // A new params object is requested for each row, so no code carries over from one
                // row to the next.
                ApprovalTemplateParams apTemplateParams = ApprovalTemplatesService?.GetDataInterface(ApprovalTemplatesServiceDataInterfaces.atsdiApprovalTemplateParams) as ApprovalTemplateParams;
                if (apTemplateParams != null)
                {
                    // Rows whose code is null, empty or zero name no template and are passed over.
                    if (IsInvalidCodeAuthorization(row)) { continue; }
                    int codeAuthorization = row["CodeAuthorization"].To<int>();
                    apTemplateParams.Code = codeAuthorization;
                    ApprovalTemplate apTemplate = ApprovalTemplatesService.GetApprovalTemplate(apTemplateParams);
                    apTemplate.IsActive = BoYesNoEnum.tYES;
                    ApprovalTemplatesService.UpdateApprovalTemplate(apTemplate);
                    // The template is recorded only after UpdateApprovalTemplate returns. If an
                    // update throws, that template is not remembered, while earlier ones stay
                    // active and recorded.
                    ApprovalTemplatesList.Add(apTemplate);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as ActiveApprovalTemplates, but the codes come from the quotation
        /// procedure, keyed by quotation and purchase order ids.
        /// </summary>
        public void ActiveApprovalTemplatesQuotation(IApprovationSboParams appSboParam)
        {
            GetNewApprovalTemplatesService();
            ApprovalTemplatesList.Clear();
            sp602_ProcessAuthorizationAlternativeQuotation sp_processAuthorizationAlternative = ContractOne.DI.Factory.DBContractOne.CreateObject<sp602_ProcessAuthorizationAlternativeQuotation>();
            sp_processAuthorizationAlternative.QuotationId = appSboParam.QuotationId;
            sp_processAuthorizationAlternative.PurchaseOrderId = appSboParam.PurchaseOrderId;
            sp_processAuthorizationAlternative.Execute(true);
            foreach (DataRow row in sp_processAuthorizationAlternative.Result.Rows)
            {
                ApprovalTemplateParams apTemplateParams = ApprovalTemplatesService?.GetDataInterface(ApprovalTemplatesServiceDataInterfaces.atsdiApprovalTemplateParams) as ApprovalTemplateParams;
                if (apTemplateParams != null)
                {
                    if (IsInvalidCodeAuthorization(row)) { continue; }
                    int codeAuthorization = row["CodeAuthorization"].To<int>();
                    apTemplateParams.Code = codeAuthorization;
                    ApprovalTemplate apTemplate = ApprovalTemplatesService.GetApprovalTemplate(apTemplateParams);
                    apTemplate.IsActive = BoYesNoEnum.tYES;
                    ApprovalTemplatesService.UpdateApprovalTemplate(apTemplate);
                    ApprovalTemplatesList.Add(apTemplate);
                }
            }
		}

        /// <summary>
        /// True for DBNull, an empty string, the text "0", or any value that To&lt;int&gt; turns
        /// into 0. The string checks run first and short-circuit the expression. For example,
        /// DBNull or "" returns true before To&lt;int&gt; is ever called, and "15" passes every
        /// check and returns false.
        /// </summary>
        public bool IsInvalidCodeAuthorization(DataRow row)=>
			((row["CodeAuthorization"].Equals(DBNull.Value) || row["CodeAuthorization"].ToString()=="" || row["CodeAuthorization"].ToString()=="0"))
			|| row["CodeAuthorization"].To<int>() == 0;

		/// <summary>
		/// Sets each remembered template back to inactive and saves it. The list is not cleared
		/// here, so a second call saves the same templates again.
		/// </summary>
		public void DisableApprovalTemplates()
        {
            foreach (ApprovalTemplate ApTemplate in ApprovalTemplatesList)
            {
                ApTemplate.IsActive = BoYesNoEnum.tNO;
                ApprovalTemplatesService.UpdateApprovalTemplate(ApTemplate);
            }
        }
    }
}
