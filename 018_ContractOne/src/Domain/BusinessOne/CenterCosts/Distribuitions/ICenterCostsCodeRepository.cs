/*
 * Reads CenterCostsCode records in several ways: by a short dimension code, from settings, all, by
 * user code, or by a name filter. It fetches one record by OcrCode together with a dimension code,
 * by OcrCode alone, or by a string key.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions
{
    public interface ICenterCostsCodeRepository
    {
        List<CenterCostsCode> GetByDimCode(short dimcode);

        List<CenterCostsCode> GetBySettings();

        List<CenterCostsCode> All();

        List<CenterCostsCode> GetAllByUserCode(string userCode);
        CenterCostsCode GetByOcrCodeDimCode(string OcrCode, short dimcode);

        public List<CenterCostsCode> GetAllByFilterOcrName(string filterOcrName);

        public CenterCostsCode GetByKey(string id);

        public CenterCostsCode GetByOcrCode(string ocrCode);

    }
}
