/*
 * Serves GET api/companyDataBaseUser, which reads every company database user through the injected
 * repository and returns the list unfiltered in a 200 OK response.
 */
using ContractOne.Domain.CompaniesDataBaseUsers;
using ContractOne.Infra.Extensions;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.CompanyDataBaseUser;

[ApiController]
[Route("api/companyDataBaseUser")]
public class CompanyDataBaseUserController : ControllerBase
{
    private ICompanyDataBaseUserRepository _companyDataBaseUserRepository;
    
    public CompanyDataBaseUserController( ICompanyDataBaseUserRepository companyDataBaseUserRepository )
    {
        _companyDataBaseUserRepository = companyDataBaseUserRepository;
    }
    
    [HttpGet]
    public IActionResult GetAllCompaniesDataBaseUser()
    {
        // The type is written with its full namespace because, inside this namespace, the bare
        // name CompanyDataBaseUser resolves to the namespace segment and not to the class.
        List<ContractOne.Domain.CompaniesDataBaseUsers.CompanyDataBaseUser> companyDataBaseUsers= _companyDataBaseUserRepository.GetAllCompanyDataBaseUsers();
        return Ok(companyDataBaseUsers);

    }
}
