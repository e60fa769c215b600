/*
 * Factory contract that adds invoice lines to a marketing document from a whole measurement
 * apportionment. SetValues, SetLine and SetFieldsByContractLine fill an existing document line
 * from the apportionment, the settings and the contract. The sibling factory works from the
 * apportionment's individual lines instead.
 */
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Security.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public interface IInvoiceLineByMsrAppFac
    {
        void SetInvoiceLine(IMarketingDocument document, MeasurementApportionment msrApp, Setting setting, Contract contract);
        void SetValues(IMarketingDocumentLine documentLine, MeasurementApportionment msrApp);
        void SetLine(IMarketingDocumentLine documentLine, Setting setting, MeasurementApportionment msrApp, Contract contract);
        void SetFieldsByContractLine(IMarketingDocumentLine documentLine, Setting setting, MeasurementApportionment msrApp, Contract contract);
    }
}
