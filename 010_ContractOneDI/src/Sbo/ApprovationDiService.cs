using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Sbo.Interfaces;
using SAPbobsCOM;

namespace ContractOne.DI.Sbo;

/// <summary>
/// Approval check of a DI API document before it is added: turns on the approval templates the
/// stored procedures select for it (through ApprovationSboService), asks the document for its
/// approval requests and gives back the statuses found. The templates stay on until
/// DisableApprovalTemplates, which the caller runs right after adding the document.
/// </summary>
public class ApprovationDiService : IApprovationDiService
{
    /// <summary>
    /// The templates service of the check under way; a new one per check, so each disable turns
    /// off only the templates of its own document.
    /// </summary>
    private ApprovationSboService _approvationSboService;

    public IApprovationSboReturn ActiveAndCheckApproval(Documents document, IApprovationSboParams appSboParam, string remarks)
    {
        _approvationSboService = new ApprovationSboService();
        _approvationSboService.ActiveApprovalTemplates(appSboParam);
        return CheckForApproval(document, remarks);
    }

    public IApprovationSboReturn ActiveAndCheckApprovalQuotation(Documents document, IApprovationSboParams appSboParam, string remarks)
    {
        _approvationSboService = new ApprovationSboService();
        _approvationSboService.ActiveApprovalTemplatesQuotation(appSboParam);
        return CheckForApproval(document, remarks);
    }

    public void DisableApprovalTemplates()
    {
        _approvationSboService?.DisableApprovalTemplates();
        _approvationSboService = null;
    }

    /// <summary>
    /// Requests found mean Pending (each request gets the remarks), none mean Approved. When the
    /// ERP does not answer 0 the statuses stay None.
    /// </summary>
    private IApprovationSboReturn CheckForApproval(Documents document, string remarks)
    {
        var sboReturn = new ApprovationSboReturn();

        if (document.GetApprovalTemplates() != 0)
            return sboReturn;

        if (document.Document_ApprovalRequests.ApprovalTemplatesID > 0)
        {
            for (int x = 0; x < document.Document_ApprovalRequests.Count; x++)
            {
                document.Document_ApprovalRequests.SetCurrentLine(x);
                document.Document_ApprovalRequests.Remarks = remarks;
            }

            sboReturn.PreInvoiceStatus = PreInvoiceStatusEnum.Pending;
            sboReturn.MeasurementStatusInvoice = MeasurementStatusInvoiceEnum.Pending;
        }
        else
        {
            sboReturn.PreInvoiceStatus = PreInvoiceStatusEnum.Approved;
            sboReturn.MeasurementStatusInvoice = MeasurementStatusInvoiceEnum.Approved;
        }

        return sboReturn;
    }
}
