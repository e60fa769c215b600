using ContractOne.Common.Sbo.Documents;
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.SboDiApi;

/// <summary>
/// CreateDocument by the document's own object type: eDocObjectType holds the same object codes
/// as BoObjectTypes (17 order, 13 invoice...).
/// </summary>
public static class SboDiServiceExtensions
{
    public static IDocuments CreateDocument(this ISboDiService sboDiService, ICompany company, eDocObjectType docObjectType)
        => sboDiService.CreateDocument(company, (BoObjectTypes)(int)docObjectType);

    public static IDocuments CreateDocument(this ISboDiService sboDiService, ICompany company, eDocObjectType docObjectType, string documentXml)
        => sboDiService.CreateDocument(company, (BoObjectTypes)(int)docObjectType, documentXml);
}
