/*
 * Lists Dimension records: all, by an active flag, a first set, and by a short code.
 * FillDimensionLineByContract returns void, so its only effect is on the passed
 * SAPbobsCOM.Documents.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.CenterCosts.Dimensions
{
    public interface IDimensionRepository
    {
        List<Dimension> All();

        List<Dimension> GetActives(bool active) ;

        List<Dimension> GetFirst();

        List<Dimension> GetByCode(short dimCode);

        void FillDimensionLineByContract(SAPbobsCOM.Documents document, Contracts.Contract contract);
    }
}
