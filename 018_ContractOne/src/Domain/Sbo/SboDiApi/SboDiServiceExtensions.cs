using ContractOne.Common.Sbo.Documents;
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.SboDiApi;

/// <summary>
/// CreateDocument by the document's own object type (eDocObjectType holds the same object codes
/// as BoObjectTypes: 17 order, 13 invoice...) and the last DI API error of the company.
/// </summary>
public static class SboDiServiceExtensions
{
    public static IDocuments CreateDocument(this ISboDiService sboDiService, ICompany company, eDocObjectType docObjectType)
        => sboDiService.CreateDocument(company, (BoObjectTypes)(int)docObjectType);

    public static IDocuments CreateDocument(this ISboDiService sboDiService, ICompany company, eDocObjectType docObjectType, string documentXml)
        => sboDiService.CreateDocument(company, (BoObjectTypes)(int)docObjectType, documentXml);

    public static int GetLastErrorCode(this ISboDiService sboDiService, ICompany company) => company.GetLastErrorCode();

    public static string GetLastErrorDescription(this ISboDiService sboDiService, ICompany company) => company.GetLastErrorDescription();
}
