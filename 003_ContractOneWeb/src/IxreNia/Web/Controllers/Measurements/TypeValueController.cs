/*
 * Serves type values through the concrete TypeValueService, either all of them or the single entry
 * for an ID.
 */
using ContractOne.Domain.Business_Measurements;
using ContractOne.Domain.Measurements;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Linq;

namespace IxreNia.Web.Controllers.Measurements
{
    [Route("api/[controller]")]
    [ApiController]
    public class TypeValueController : ControllerBase
    {
        private readonly TypeValueService _typeValueService;

        public TypeValueController(TypeValueService typeValueService)
        {
            _typeValueService = typeValueService;
        }

        [Authorize]
        [HttpGet("GetAll")]
        public OkObjectResult GetAll()
        {
            var results = _typeValueService.GetAll();
            return Ok(results);
        }
        
        [Authorize]
        [HttpGet("GetByKey/{id}")]
        public OkObjectResult GetByKey(int id)
        {
            // GetByKey yields a sequence, and only its first element is returned. When nothing
            // matches, the result is null, which is what the Ok wraps.
            var results = _typeValueService.GetByKey(id).FirstOrDefault();
            return Ok(results);
        }
    }
}
