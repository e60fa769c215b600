/*
 * Repository contract for purchase document lines, read by request id or by key. It is
 * IDisposable, so whoever creates it must dispose of it.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.DocumentsPurchase
{
    public interface IDocumentPurchaseLineRepository : IDisposable
    {
        void Add(DocumentPurchaseLine requestPurchase);
        void Update(DocumentPurchaseLine requestPurchase);
        List<DocumentPurchaseLine> GetBy(int requestId);
        DocumentPurchaseLine GetByKey(int id);
    }
}
