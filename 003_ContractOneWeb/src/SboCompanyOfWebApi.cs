using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using Company = SAPbobsCOM.Company;

namespace ContractOne.Web;

/// <summary>
/// The ERP company the domain services' connection classes reach: the web API's one DI API session (the SboCompany
/// singleton that ModuloWebAppInjections opens), as the services' and the add-on's own session classes hand theirs on.
/// </summary>
public class SboCompanyOfWebApi(SboCompany sboCompany) : ISboCompany<Company>
{
    public Company LoggedSboCompany => sboCompany.Company;

    /// <summary>
    /// The session is shared by every request for the process's lifetime, so it is kept.
    /// </summary>
    public void Invalidate()
    {
    }
}
