using Obberel.DI.B1;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.ApprovationSbo
{
    public interface IApprovationSboService
    {
        ContractOne.DI.Contracts.Billings.Domain.PreInvoiceStatusEnum PreInvoiceStatus { get; }
        ContractOne.DI.Measurements.MeasurementStatusInvoiceEnum MeasurementStatus { get; }

        /// <summary>
        /// T is the template type and TT the document being checked.
        /// </summary>
        IEnumerable<T> ActiveAndCheckApproval<T, TT>(TT document, ApprovationSboParams appSboParams);        

        IEnumerable<T> ActiveApprovalTemplates<T>(ApprovationSboParams appSboParams);

        void DisableApprovalTemplates<T>(IEnumerable<T> approvalTemplates);

        /// <summary>
        /// Retorna um disionário com os templates de aprovação como valor chave e o mensagem de erro como valor
        /// </summary>
        /// <returns></returns>
        IDictionary<object, string> GetApprovalTemplatesDic();
    }
}
