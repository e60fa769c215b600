/*
 * Factory contract that turns measurement apportionment lines into marketing document lines. It
 * works either from single lines (SetLines, CreateLine) or from groups of them (SetLinesGrouped,
 * SetLineByGroup). The grouping key is typed object, so any key the implementation chooses fits
 * the IGrouping signatures. SetValues has one overload for a group and one for a single line.
 * SetLine, SetFieldsByContractLine and SetUserFields then fill settings, contract line data and
 * user fields on a line.
 */
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Security.Settings;
using System.Linq;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public interface IInvoiceLineByMsrAppLineFac
    {
        void SetInvoiceLine(IMarketingDocument document, MeasurementApportionment msrApp, Setting setting, Contract contract);
        void SetLinesGrouped(IMarketingDocument document, Setting setting, MeasurementApportionment msrApp, Contract contract);
        /// <summary>
        /// Returns the built line and takes no document, unlike SetLinesGrouped, which receives the
        /// document.
        /// </summary>
        IMarketingDocumentLine SetLineByGroup(Setting setting, IGrouping<object, MeasurementApportionmentLine> line, Contract contract, MeasurementApportionment msrApportionment);
        void SetLines(IMarketingDocument document, Setting setting, MeasurementApportionment msrApp, Contract contract);

        IMarketingDocumentLine CreateLine(Setting setting, MeasurementApportionmentLine line, Contract contract, MeasurementApportionment msrApp);
        void SetValues(IMarketingDocumentLine documentLine, IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup);

        void SetValues(IMarketingDocumentLine documentLine, MeasurementApportionmentLine line);

        void SetLine(IMarketingDocumentLine documentLine, Setting setting, MeasurementApportionmentLine line, Contract contract, MeasurementApportionment msrApp);

        void SetFieldsByContractLine(IMarketingDocumentLine documentLine, Setting setting, MeasurementApportionmentLine line, Contract contract);
        void SetUserFields(IMarketingDocumentLine documentLine, MeasurementApportionmentLine line);
    }
}
