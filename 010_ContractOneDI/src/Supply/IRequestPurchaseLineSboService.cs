/*
 * Reads purchase request lines per company database or filter, and exposes start, progress and end
 * events of type OnProcessDocumentsHandle. It closes a purchase request, or its lines, for a
 * Quotation.
 */
using System.Collections.Generic;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Supply.Quotations;
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.Supply
{
    public interface IRequestPurchaseLineSboService
    {
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;
        Line GetByKey(string companyDb, int docEntry, int lineNum);
        List<RequestPurchaseLineSbo> GetRequestQuerySboList(RequestPurchaseFilter filter);
        /// <summary>
        /// ClosePurchaseRequest takes only the Quotation, while CloseLinesOfPurchaseRequest also
        /// needs the company database.
        /// </summary>
        void ClosePurchaseRequest(Quotation quotation);
        void CloseLinesOfPurchaseRequest(Quotation quotation, string companyDb);
    }
}
