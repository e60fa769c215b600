/*
 * Serves the SAP company taken from the UI, and invalidation does nothing.
 */
using ContractOne.DI.Sbo;
using ContractOne.Domain.Integrity;
using SAPbobsCOM;

namespace ContractOne.Services.Servicos;

public class SboCompanyByDiConnection : ISboCompany<Company>
{
    public Company LoggedSboCompany => SboCompany.SboCompanyFromUi;

    public void Invalidate()
    {
    }
}
