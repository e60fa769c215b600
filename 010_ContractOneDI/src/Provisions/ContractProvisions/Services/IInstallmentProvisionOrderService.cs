/*
 * Declares how an installment provision order is built as a SAP Business One DI API Documents
 * object from order and provision parameters, then added for a Measurement, returning an
 * IApprovationSboReturn.
 */
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo.ApprovationSbo;
using SAPbobsCOM;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    public interface IInstallmentProvisionOrderService
    {
        Documents CreateDocumentXmlFile(IOrderProvisionParam orderProvisionParam, IProvisionParam provisionParam);

        IApprovationSboReturn AddDocument(Measurement measurement, Documents document);
    }
}
