/*
 * Gives out company-source data at api/companysource. The default action has no [Authorize], so it
 * answers anonymous callers; it builds its result through the static
 * CompanySource.GetCompanySource from the injected connection-string settings rather than from the
 * repository. The id and list actions require authorization and read ICompanySourceRepository.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Common;
using ContractOne.Domain.Company;
using ContractOne.Domain.Security;
using ContractOne.Domain.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace ContractOne.Web.Controllers.Company
{
    [ApiController]
    [Route("api/companysource")]
    public class CompanySourceController : ControllerBase
    {
        private ICompanySourceRepository _companySourceRepository;
        private IDbConnectionString _dbConnectionString;
        public CompanySourceController(ICompanySourceRepository companySourceRepository, IDbConnectionString dbConnectionString)
        {
            _companySourceRepository = companySourceRepository;
            _dbConnectionString = dbConnectionString;
        }

        /// <summary>
        /// The literal segment default outranks the {id} template, so this route is never read as
        /// an id.
        /// </summary>
        [HttpGet]
        [Route("default")]
        public IActionResult GetDefaultCompany()
        {
            return Ok(CompanySource.GetCompanySource(_dbConnectionString));
        }

        [HttpGet]
        [Authorize]
        [Route("{id}")]
        public IActionResult GetByKey(int id)
        {
            // With [ApiController], a non-integer id fails model binding and yields 400 before the
            // repository is called.
            var companySource = _companySourceRepository.GetByKey(id);
            return Ok(companySource);
        }

        [HttpGet]
        [Authorize]
        public IActionResult GetAll()
        {
            List<CompanySource> companySources = _companySourceRepository.All();
            return Ok(companySources);
        }
    }
}
