/*
 * A purchase-document contract. Add and Update take the current user code, while lookup and
 * cancellation take the doc entry, a draft flag and an object type, so drafts and final documents
 * share one call path. Listing is paged with skip and take, or driven by filter objects.
 */
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Sbo.Documents;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.DocumentsPurchase
{
    public interface IDocumentPurchaseService
    {
        int Add(DocumentPurchase reqPurchase, string currentUserCode);
        DocumentPurchase GetByKey(int docEntry, bool isDraft, int objType);
        DocumentPurchase Update(DocumentPurchase reqPurchase, string currentUserCode);
        List<Document> AllPending(int userId, int skip, int take, string requester, int objType);
        DocumentPurchase Cancel(int docEntry, bool isDraft, int objType);
        DocumentPurchaseReturn All(DocumentFilterForSearch documentFilterForSearch);
        DocumentPurchaseReturn AllByFilters(DocumentPurchaseFilter documentPurchaseFilter);
    }
}
