/*
 * Declares approval template control: a void call that obtains the templates service, activation
 * from approval id parameters with a quotation variant, disabling, and a bool check on a DataRow.
 */
using ContractOne.DI.Sbo.ApprovationSbo;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using System.Data;
using static bePoint.Obberel.Framework.Commom.Enumerators;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IApprovationDiRepository
    {
        void GetNewApprovalTemplatesService();
        void ActiveApprovalTemplates(IApprovationSboParams appSboParam);
        void ActiveApprovalTemplatesQuotation(IApprovationSboParams appSboParam);
        void DisableApprovalTemplates();
        bool IsInvalidCodeAuthorization(DataRow row);
    }
}
