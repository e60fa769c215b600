/*
 * Declares approval handling on SAP Documents. A general variant and a quotation variant each take
 * the document, approval id parameters and remarks, and return the doc entry with statuses. A
 * parameterless call disables templates.
 */
using ContractOne.DI.Sbo.ApprovationSbo;
using SAPbobsCOM;
using System.Reflection.Emit;

namespace ContractOne.DI.Sbo.Interfaces
{
    public interface IApprovationDiService
    {
        IApprovationSboReturn ActiveAndCheckApproval(Documents document, ContractOne.DI.Sbo.ApprovationSbo.IApprovationSboParams appSboParam, string remarks);
        IApprovationSboReturn ActiveAndCheckApprovalQuotation(Documents document, ContractOne.DI.Sbo.ApprovationSbo.IApprovationSboParams appSboParam, string remarks);

        void DisableApprovalTemplates();
    }
}
