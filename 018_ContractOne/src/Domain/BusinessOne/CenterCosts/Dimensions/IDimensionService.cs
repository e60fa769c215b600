/*
 * Repeats the five Dimension repository signatures at the service level, including the void fill
 * of a SAPbobsCOM.Documents from a Contract.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.CenterCosts.Dimensions
{
    public interface IDimensionService
    {
        List<Dimension> All();
        List<Dimension> GetActives(bool active);
        List<Dimension> GetFirst();
        List<Dimension> GetByCode(short dimCode);
        void FillDimensionLineByContract(SAPbobsCOM.Documents documentLines, Contracts.Contract contract);
    }
}
