/*
 * Maintains guarantee taxes through the model alias, including a batch SaveFromList that returns
 * void. GetById returns a nullable GuaranteeTax, so callers must handle null.
 */
using ContractOne.Domain.Exeptions;
using model = ContractOne.Domain.Security.Settings.GuaranteeTaxes;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.GuaranteeTaxes
{
    public interface IGuaranteeTaxService
    {
        void SaveFromList(List<model.GuaranteeTax> guaranteeTaxes);
        void Add(model.GuaranteeTax guaranteeTax);
        void Remove(model.GuaranteeTax guaranteeTax);
        void Update(model.GuaranteeTax guaranteeTax);
        model.GuaranteeTax? GetById(int id);
        List<model.GuaranteeTax> GetAll();
    }
}
