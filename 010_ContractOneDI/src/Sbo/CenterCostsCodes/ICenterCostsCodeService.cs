/*
 * Declares looking up one cost center by OcrCode and listing the active cost centers.
 */
using Obberel.DI.B1.CenterCosts;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.CenterCostsCodes
{
    public interface ICenterCostsCodeService
    {
        CenterCostsCode ExistOcrCode(string ocrCode);
        List<CenterCostsCode> GetActivedCenterConsts();
    }
}
