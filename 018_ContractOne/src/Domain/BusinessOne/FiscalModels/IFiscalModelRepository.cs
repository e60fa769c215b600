/*
 * Lists every FiscalModel, with no filter parameter.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.FiscalModels
{
    public interface IFiscalModelRepository
    {
        List<FiscalModel> GetAll();
    }
}
