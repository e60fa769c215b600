/*
 * Serves projects under api/project, combining repository reads with service-backed writes. The
 * paginate action fills the posted filter model in place: it runs the model's Paginate step, loads
 * a page of projects through the service, and sends the model back with the page and its size.
 * Saves and removals take lists of projects and go through the service. Key lookups and the other
 * listings read the repository directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Projects;
using ContractOne.Web.Models.Documents;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.Projects
{
    [ApiController]
    [Route("api/" + "project")]
    public class ProjectController : ControllerBase
    {
        private readonly IProjectRepository _projectRepository;
        private readonly IProjectService _projectService;

        public ProjectController(IProjectRepository projectRepository, IProjectService projectService)
        {
            _projectRepository = projectRepository;
            _projectService = projectService;
        }
        [HttpPost("paginate")]
        public IActionResult GetPaginateProjects(FilterProjectModel filterProjectModel)
        {
            // Paginate must run first, because the service call below reads Skip and Take from the
            // model after this step.
            filterProjectModel.Paginate();
            filterProjectModel.projects = _projectService.GetPaginateProjects(filterProjectModel.Like, filterProjectModel.Skip, filterProjectModel.Take);
            // Qtd counts only the projects in the returned page, not every project that matches
            // Like.
            filterProjectModel.Qtd = filterProjectModel.projects.Count();
            return Ok(filterProjectModel);
        }

        [HttpGet("{PrjCode}")]
        public IActionResult GetByKey(string PrjCode)
        {
            var result = _projectRepository.GetByKey(PrjCode);
            return Ok(result);
        }

        [Authorize]
        [HttpPost]
        public IActionResult SaveProject(List<Project> project)
        {
            // The whole list goes to SaveProjects in a single call, and the action replies true
            // once that call returns.
            _projectService.SaveProjects(project);
            return Ok(true);
        }

        [Authorize]
        [HttpPost("removelist")]
        public IActionResult RemoveList(List<Project> projects)
        {
            // Removal follows the same pattern as saving: one service call for the whole posted
            // list, then true.
            _projectService.RemoveProjects(projects);
            return Ok(true);
        }

        [Authorize]
        [HttpGet]
        public IActionResult GetAll()
        {
            var result = _projectRepository.All();
            return Ok(result);
        }

        [Authorize]
        [HttpGet("AllActive")]
        public IActionResult GetAllActives()
        {
            var result = _projectRepository.GetActiveProjects();
            return Ok(result);
        }

        [HttpGet("AllWithWorkPlan")]
        public IActionResult GetAllProjectWithWorkPlan()
        {
            var result = _projectRepository.GetAllWithWorkPlan();
            return Ok(result);
        }
        
        [HttpGet("notContainsUndertakingUser/{userCode}")]
        [Authorize]
        public IActionResult GetAllNotContainsUndertakingUser(string userCode)
        {
            // userCode comes from the route and goes straight to the repository filter for
            // projects not linked to that user.
            var result = _projectRepository.GetAllNotContainsUndertakingUser(userCode);
            return Ok(result);
        }
    }
}
