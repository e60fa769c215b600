/*
 * Does the same approval-template work as the DI API version but through the Service Layer, using
 * repositories for templates and document marks. A stored procedure object supplies template codes
 * for a contract, measurement, installment and down payment. Each valid code is fetched, switched
 * on and collected, and the collected list is returned in a form that DisableApprovalTemplates
 * accepts to switch the templates off. CheckForApproval then fills the document's approval
 * requests and sets PreInvoiceStatus and MeasurementStatus. This class keeps no list of its own,
 * and a failure while activating switches off the templates already activated.
 */
using SapHanaServiceLayerClient.Service;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Approvals;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Approvals.Repositories;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents.Repositories;
using ContractOne.DI.Sbo.TransactionNotification;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Sbo.ApprovationSbo;

public class ApprovationSboServiceLayer : IApprovationSboService
{
    private IBusinessOneServiceLayer _businessOneServiceLayer;
    private IApprovalTemplateRepository _appTempRepository;

    private const string CODE_AUTHORIZATION = "CodeAuthorization";

    public ApprovationSboServiceLayer(IBusinessOneServiceLayer businessOneServiceLayer)
    {
        _businessOneServiceLayer = businessOneServiceLayer;
        _appTempRepository = new ApprovalTemplateRepository(_businessOneServiceLayer);
    }

    public PreInvoiceStatusEnum PreInvoiceStatus { get; set; }

    public MeasurementStatusInvoiceEnum MeasurementStatus { get; set; }

    /// <summary>
    /// The document is cast with as, so a TT that is not a DocumentMark reaches CheckForApproval as
    /// null. The returned sequence is the activated list, or null when T is neither
    /// ApprovalTemplateSbo nor a reference type it converts to.
    /// </summary>
    public IEnumerable<T> ActiveAndCheckApproval<T, TT>(TT document, ApprovationSboParams appSboParams)
    {
        var approvalTemplates = ActiveApprovalTemplates<ApprovalTemplateSbo>(appSboParams);
        CheckForApproval(document as DocumentMark, appSboParams);
        return approvalTemplates as IEnumerable<T>;
    }

    public IEnumerable<T> ActiveApprovalTemplates<T>(ApprovationSboParams appSboParams)
    {
        var appTemplateDt = GetApprovalTemplateCodes(appSboParams);
        var approvalTemplates =  GetAndActiveApprovalTemplates(appTemplateDt);
        return approvalTemplates as IEnumerable<T>;
    }

    private DataTable GetApprovalTemplateCodes(ApprovationSboParams appSboParams)
    {
        var sp600 = DBContractOne.CreateObject<sp600_ProcessAuthorizationAlternative>();
        sp600.ContractId = appSboParams.ContractId;
        sp600.MeansumentId = appSboParams.MeasurementId;
        sp600.InstallmentId = appSboParams.InstallmentId;
        sp600.DownPaymentId = appSboParams.DownpaymentId;

        sp600.Execute(true);

        return sp600.Result;
    }

    /// <summary>
    /// Rows with no usable code are skipped. The list is kept as List&lt;ApprovalTemplateSbo&gt;
    /// because DisableApprovalTemplates needs that exact type for its rollback.
    /// </summary>
    private List<ApprovalTemplateSbo> GetAndActiveApprovalTemplates(DataTable appTemplateDt)
    {
        var approvalTemplates = new List<ApprovalTemplateSbo>();

        foreach (DataRow row in appTemplateDt.Rows)
        {
            if (InvalidCodeAuthorization(row)) continue;
            ApprovalTemplateSbo approvalTemplate;
            try
            {
                approvalTemplate = GetAndActiveApprovalTemplate(row);
            }
            catch
            {
                DisableApprovalTemplates(approvalTemplates);
                throw;
            }
            approvalTemplates.Add(approvalTemplate);
        }

        return approvalTemplates;
    }

    /// <summary>
    /// If the repository finds no template with this code, an exception is thrown. Templates
    /// already turned on for earlier rows are then turned off again before the exception is
    /// passed on.
    /// </summary>
    private ApprovalTemplateSbo GetAndActiveApprovalTemplate(DataRow row)
    {
        var codeAuthorization = row[CODE_AUTHORIZATION].To<int>();
        var appTemplate = _appTempRepository.Get(codeAuthorization);
        if(appTemplate == null) throw new Exception($"Não encontrado [Modelo de Aprovação] com código [{codeAuthorization}]");
        SetActiveApprovalTemplate(appTemplate, BoYesNoEnum.tYES);
        return appTemplate;
    }

    /// <summary>
    /// IsActive is a string here, so the enum name is stored: tYES.ToString() gives "tYES". The
    /// repository Update then writes the change.
    /// </summary>
    private void SetActiveApprovalTemplate(ApprovalTemplateSbo approvalTemplate, BoYesNoEnum yesNoEnum)
    {
        approvalTemplate.IsActive = yesNoEnum.ToString();
        _appTempRepository.Update(approvalTemplate);
    }

    /// <summary>
    /// Same rule as the DI API version: DBNull, an empty string, "0" or a value converting to 0
    /// marks the row to be skipped, while 15 passes.
    /// </summary>
    private bool InvalidCodeAuthorization(DataRow row)
    {
        if (!DBNull.Value.Equals(row[CODE_AUTHORIZATION]) && row[CODE_AUTHORIZATION].ToString() != "" && row[CODE_AUTHORIZATION].ToString() != "0")
        {
            if (row[CODE_AUTHORIZATION].To<int>() != 0) return false;
        }

        return true;
    }

    /// <summary>
    /// The repository fills Document_ApprovalRequests on the document. If there are any entries,
    /// approval is needed, so each entry gets remarks and both statuses become Pending; otherwise
    /// both become Approved.
    /// </summary>
    private void CheckForApproval(DocumentMark document, ApprovationSboParams appSboParams)
    {
        try
        {
            var documentMarkRepository = new DocumentMarkRepository(_businessOneServiceLayer);
            documentMarkRepository.FillApprovalTemplates(document); 
            if(!document.Document_ApprovalRequests.IsEmpty())
            {
                SetRemarksIndRequests(document, appSboParams.ContractId);
                SetStatusPending();
            }
            else SetStatusApproved();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private void SetRemarksIndRequests(DocumentMark document, int contractId)
    {
        // Every request gets the same remark, built from the contract id.
        foreach(var appRequest in document.Document_ApprovalRequests) 
            appRequest.Remarks = $"Referente ao contrato {contractId}";
    }

    private void SetStatusPending()
    {
        PreInvoiceStatus = PreInvoiceStatusEnum.Pending;
        MeasurementStatus = MeasurementStatusInvoiceEnum.Pending;
    }

    private void SetStatusApproved()
    {
        PreInvoiceStatus = PreInvoiceStatusEnum.Approved;
        MeasurementStatus = MeasurementStatusInvoiceEnum.Approved;
    }

    /// <summary>
    /// A null argument does nothing. Otherwise the argument must be a
    /// List&lt;ApprovalTemplateSbo&gt;, such as the one ActiveApprovalTemplates returns; any other
    /// sequence makes the as cast yield null and the loop throw a NullReferenceException.
    /// </summary>
    public void DisableApprovalTemplates<T>(IEnumerable<T> approvalTemplates)
    {
        if (approvalTemplates != null)
        {
            foreach (var appTemplate in approvalTemplates as List<ApprovalTemplateSbo>)
                SetActiveApprovalTemplate(appTemplate, BoYesNoEnum.tNO);
        }
    }

    public IDictionary<object, string> GetApprovalTemplatesDic()
    {
        var appTempParams = _appTempRepository.GetApprovalTemplatesParams();
        return ConvertToDictionary(appTempParams);
    }

    /// <summary>
    /// Dictionary.Add throws if two templates share a code.
    /// </summary>
    private Dictionary<object, string> ConvertToDictionary(IEnumerable<ApprovalTemplatesParamSbo> appTempParams)
    {
        var output = new Dictionary<object, string>();

        foreach(var appTempParam in appTempParams)
            output.Add(appTempParam.Code, appTempParam.Name);

        return output;
    }
}
