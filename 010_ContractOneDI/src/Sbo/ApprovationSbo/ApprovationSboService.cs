/*
 * Turns on SAP Business One approval templates through the DI API and then records whether a
 * document needs approval. The constructor fetches the ApprovalTemplatesService from the shared
 * company connection. The Active methods ask a stored procedure object which template codes apply,
 * switch each one on and remember it in ApprovalTemplatesList, and DisableApprovalTemplates later
 * switches every remembered template off. CheckForApproval sets PreInvoiceStatus and
 * MeasurementStatus, which start as None and change only after a check succeeds, so callers read
 * them after activating and checking.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.TransactionNotification;
using Obberel.Framework;
using SAPbobsCOM;
using System.Collections.Generic;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Sbo.ApprovationSbo;

public class ApprovationSboService
{
    private const int ZERO = 0;

    /// <summary>
    /// Stays null if the company service returns something that is not an ApprovalTemplatesService;
    /// the Active methods then skip every row through the null-conditional call.
    /// </summary>
    private ApprovalTemplatesService ApprovalTemplatesService { get; set; }
    /// <summary>
    /// Grows with every activated template across calls and is never cleared here, so
    /// DisableApprovalTemplates also reaches templates activated by earlier calls on this instance.
    /// </summary>
    private List<ApprovalTemplate> ApprovalTemplatesList { get; set; }

    public PreInvoiceStatusEnum PreInvoiceStatus { get; private set; }

    public MeasurementStatusInvoiceEnum MeasurementStatus { get; private set; }


    public ApprovationSboService()
    {
        GetNewApprovalTemplatesService();
        ApprovalTemplatesList = new();
        PreInvoiceStatus = PreInvoiceStatusEnum.None;
        MeasurementStatus = MeasurementStatusInvoiceEnum.None;
    }

    private void GetNewApprovalTemplatesService()
    {
        Company sboCompany = ContractSboService.GetSboCompany();
        var companyService = sboCompany.GetCompanyService();
        ApprovalTemplatesService = companyService.GetBusinessService(ServiceTypes.ApprovalTemplatesService) as ApprovalTemplatesService;
    }

    public void ActiveApprovalTemplates(IApprovationSboParams appSboParam)
    {
        var sp600 = DBContractOne.CreateObject<sp600_ProcessAuthorizationAlternative>();
        sp600.ContractId = appSboParam.ContractId;
        sp600.MeansumentId = appSboParam.MeasurementId;
        sp600.InstallmentId = appSboParam.InstallmentId;
        sp600.DownPaymentId = appSboParam.DownpaymentId;

        sp600.Execute(true);

        foreach (System.Data.DataRow row in sp600.Result.Rows)
        {
            // A fresh params object is requested for each row, and rows with no usable code are
            // skipped before it is filled.
            var appTempParams = ApprovalTemplatesService?.GetDataInterface(ApprovalTemplatesServiceDataInterfaces.atsApprovalTemplateParams) as ApprovalTemplateParams;
            if (appTempParams != null)
            {
                if (InvalidCodeAuthorization(row)) continue;
                var codeAuthorization = row["CodeAuthorization"].To<int>();
                appTempParams.Code = codeAuthorization;
                var appTemplate = ApprovalTemplatesService.GetApprovalTemplate(appTempParams);
                appTemplate.IsActive = BoYesNoEnum.tYES;
                ApprovalTemplatesService.UpdateApprovalTemplate(appTemplate);
                ApprovalTemplatesList.Add(appTemplate);
            }
        }
    }

    /// <summary>
    /// Same loop as ActiveApprovalTemplates, but the procedure is selected by quotation and
    /// purchase order ids instead of contract-level ids.
    /// </summary>
    public void ActiveApprovalTemplatesQuotation(IApprovationSboParams appSboParam)
    {
        var sp600 = DBContractOne.CreateObject<sp602_ProcessAuthorizationAlternativeQuotation>();

        sp600.QuotationId = appSboParam.QuotationId;
        sp600.PurchaseOrderId = appSboParam.PurchaseOrderId;

        sp600.Execute(true);

        foreach (System.Data.DataRow row in sp600.Result.Rows)
        {
            var appTempParams = ApprovalTemplatesService?.GetDataInterface(ApprovalTemplatesServiceDataInterfaces.atsApprovalTemplateParams) as ApprovalTemplateParams;
            if (appTempParams != null)
            {
                if (InvalidCodeAuthorization(row)) continue;
                var codeAuthorization = row["CodeAuthorization"].To<int>();
                appTempParams.Code = codeAuthorization;
                var appTemplate = ApprovalTemplatesService.GetApprovalTemplate(appTempParams);
                appTemplate.IsActive = BoYesNoEnum.tYES;
                ApprovalTemplatesService.UpdateApprovalTemplate(appTemplate);
                ApprovalTemplatesList.Add(appTemplate);
            }
        }
    }

    /// <summary>
    /// Returns true for rows to skip: DBNull, an empty string, "0", or any value whose integer
    /// conversion is 0. For example, 15 is kept, while DBNull or "0" is skipped.
    /// </summary>
    private bool InvalidCodeAuthorization(System.Data.DataRow row)
    {
        if (!System.DBNull.Value.Equals(row["CodeAuthorization"]) && row["CodeAuthorization"].ToString() != "" && row["CodeAuthorization"].ToString() != "0")
        {
            if (row["CodeAuthorization"].To<int>() != ZERO) return false;
        }

        return true;
    }

    public void DisableApprovalTemplates()
    {
        foreach (var appTemplate in ApprovalTemplatesList)
        {
            appTemplate.IsActive = BoYesNoEnum.tNO;
            ApprovalTemplatesService.UpdateApprovalTemplate(appTemplate);
        }
    }

    /// <summary>
    /// GetApprovalTemplates returns 0 on success; on any other code the statuses keep their
    /// previous values. A positive ApprovalTemplatesID means a template applies, so each request
    /// line gets the remarks and both statuses become Pending; otherwise both become Approved.
    /// </summary>
    private void CheckForApproval(Documents salesOrder, string remarks)
    {
        int success = 0;

        try
        {
            success = salesOrder.GetApprovalTemplates();
        }
        catch (System.Exception ex)
        {
            throw ex;
        }

        if (success == 0)
        {
            if (salesOrder.Document_ApprovalRequests.ApprovalTemplatesID > 0)
            {
                for (int x = 1; x <= salesOrder.Document_ApprovalRequests.Count; x++)
                {
                    salesOrder.Document_ApprovalRequests.SetCurrentLine(x - 1);
                    salesOrder.Document_ApprovalRequests.Remarks = remarks;
                }

                PreInvoiceStatus = PreInvoiceStatusEnum.Pending;
                MeasurementStatus = MeasurementStatusInvoiceEnum.Pending;
            }
            else
            {
                PreInvoiceStatus = PreInvoiceStatusEnum.Approved;
                MeasurementStatus = MeasurementStatusInvoiceEnum.Approved;
            }
        }
    }

    public void ActiveAndCheckApproval(Documents document, IApprovationSboParams appSboParam)
    {
        // Remarks are built from the contract id; the quotation variant takes its remarks from the
        // caller instead.
        var remarks = $"Referente ao contrato {appSboParam.ContractId}";
        ActiveApprovalTemplates(appSboParam);
        CheckForApproval(document, remarks);
    }

    public void ActiveAndCheckApprovalQuotation(Documents document, IApprovationSboParams appSboParam, string remarks)
    {
        ActiveApprovalTemplatesQuotation(appSboParam);
        CheckForApproval(document, remarks);
    }

    public ApprovalTemplatesParams GetApprovalTemplates()
    {
        return ApprovalTemplatesService.GetApprovalTemplateList();
    }

    public Dictionary<object, string> GetApprovalTemplatesDic()
    {
        var appTempParams = GetApprovalTemplates();
        return ConvertToDictionary(appTempParams);
    }

    /// <summary>
    /// Maps each template code to its name; Dictionary.Add throws if two entries share a code.
    /// </summary>
    private Dictionary<object, string> ConvertToDictionary(IApprovalTemplatesParams approvalTemParams)
    {
        var output = new Dictionary<object, string>();

        for (int i = 0; i < approvalTemParams.Count; i++)
        {
            var appTempParams = approvalTemParams.Item(i);
            output.Add(appTempParams.Code, appTempParams.Name);
        }

        return output;
    }
}
