/*
 * Declares add, remove, update, id lookup and listing for guarantee taxes.
 */
namespace ContractOne.Domain.Security.Settings.GuaranteeTaxes;

public interface IGuaranteeTaxRepository
{
    void Add(GuaranteeTax guaranteeTax);

    void Remove(GuaranteeTax guaranteeTax);

    void Update(GuaranteeTax guaranteeTax);

    GuaranteeTax GetById(int id);

    List<GuaranteeTax> GetAll();
}
