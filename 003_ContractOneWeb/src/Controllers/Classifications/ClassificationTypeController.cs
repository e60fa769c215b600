/*
 * Returns the list of classification types to authorized callers at api/classificationType,
 * reading it directly from the repository with no service layer in between.
 */
using ContractOne.Domain.Common;
using ContractOne.Domain.Services;
using ContractOne.Domain.Classifications;
using ContractOne.Web.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Classifications
{
    [ApiController]
    [Route("api/classificationType")]
    public class ClassificationTypeController : ControllerBase
    {
        private readonly IClassificationTypeRepository _classificationTypeRepository;

        public ClassificationTypeController(IClassificationTypeRepository classificationTypeRepository)
        {
            _classificationTypeRepository = classificationTypeRepository;
        }

        [Authorize]
        [HttpGet]
        public IActionResult GetAllClassification()
        {
            // The repository result goes out unchanged in a 200 response.
            return Ok(_classificationTypeRepository.GetAllClassificationTypes());
        }
    }
}
