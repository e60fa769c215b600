/*
 * Exposes project work-plan data from IProjectRepository at api/b1/workplan. The class-level
 * [Authorize] applies to both actions. The two actions share the name GetWorkPlan and are told
 * apart only by HTTP verb and route: a GET with the project code in the path returns the work
 * plan, and a POST to extract takes a body of project code and date range and returns the extract.
 */
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Common;
using ContractOne.Domain.Security.Settings;
using ContractOne.Web.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.WorkPlans
{
    [Authorize]
    [ApiController]
    [Route("api/b1/workplan")]
    public class WorkPlanController : ControllerBase
    {
        private readonly IProjectRepository _projectRepository;
        private readonly ISettingRepository _settingRepository;

        public WorkPlanController(IProjectRepository projectRepository, ISettingRepository settingRepository)
        {
            _projectRepository = projectRepository;
            _settingRepository = settingRepository;
        }

        [HttpGet]
        [Route("{projectCode}")]
        public IActionResult GetWorkPlan(string projectCode)
        {
            var workPlan = _projectRepository.GetWorkPlan(projectCode);
            return Ok(workPlan);
        }

        [HttpPost]
        [Route("extract")]
        public IActionResult GetWorkPlan(ExtractProjectParameters extractParams)
        {
            // The three fields are read from the body-bound parameters and passed on unchanged, so
            // any checking of the date range happens in the repository.
            var extract = _projectRepository.GetExtractProject(extractParams.PrjCode, extractParams.StartDate, extractParams.EndDate);
            return Ok(extract);
        }
    }
}
