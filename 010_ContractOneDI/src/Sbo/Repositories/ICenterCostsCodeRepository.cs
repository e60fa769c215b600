/*
 * Declares cost center reads: one by company database and OcrCode, all active ones, and valid ones
 * for a short dimension code as a TableQuery or a list. It also declares an existence lookup that
 * returns the record.
 */
using Obberel.DI;
using Obberel.DI.B1.CenterCosts;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface ICenterCostsCodeRepository
    {
        CenterCostsCode GetCenterCost(string companyDb, string ocrCode);
        List<CenterCostsCode> GetActivedCenterConsts();
        TableQuery GetValidCenterCostsQuery(string companyDb, short pDimCode);
        List<CenterCostsCode> GetValidCenterCosts(string companyDb, short pDimCode);
        CenterCostsCode ExistOcrCode(string ocrCode);
    }
}
