/*
 * Reads warehouses through the warehouse service under api/warehouse. It returns the full list,
 * one warehouse by key, and the warehouses the service reports as having no undertaking. Each
 * action returns the service result unchanged in a 200 response.
 */
using ContractOne.Domain.Services.Warehouses;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.Warehouses
{
    [ApiController]
    [Route("api/" + "warehouse")]
    public class WarehouseController : ControllerBase
    {
        private readonly IWarehouseService _warehouseService;

        public WarehouseController(IWarehouseService warehouseService)
        {
            _warehouseService = warehouseService;
        }

        [Authorize]
        [HttpGet("getAll")]
        public IActionResult GetAll()
        {
            var result = _warehouseService.GetAll();
            return Ok(result);
        }

        [Authorize]
        [HttpGet("getByKey/{key}")]
        public IActionResult GetByKey(string key)
        {
            // The route key goes to the service's GeyBykey method exactly as received, with no
            // trimming or case change.
            var result = _warehouseService.GeyBykey(key);
            return Ok(result);
        }
        
        [HttpGet("notExistUndertakingWarehouse")]
        public IActionResult GetAllNotExistUndertakinghouse()
        {
            // This listing has no [Authorize] attribute, unlike the two actions above it.
            var result = _warehouseService.GetAllNotExistUndertakingWarehouse();
            return Ok(result);
        }
    }
}
