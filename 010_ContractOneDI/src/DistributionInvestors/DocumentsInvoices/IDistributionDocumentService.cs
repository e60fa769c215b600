/*
 * Declares building a document from an IDocumentParam, either as a domain Document entity or,
 * given an XML file string, as a SAPbobsCOM Documents object. It also produces that XML string and
 * lists DocumentMap by object type and entries.
 */
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.FileHelpers;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    public interface IDistributionDocumentService
    {
        ContractOne.Domain.ServiceLayer.Documents.Entities.Document CreateDocument(IDocumentParam documentParam);
        SAPbobsCOM.Documents CreateDocument(IDocumentParam documentParam, string xmlFile);
        string CreateDocumentXmlFile(IDocumentParam documentParam);
        List<DocumentMap> GetDocuments(int objType, List<int> docEntries);
    }
}
