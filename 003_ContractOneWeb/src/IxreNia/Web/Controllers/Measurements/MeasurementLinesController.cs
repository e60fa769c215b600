/*
 * Returns the lines of one measurement by passing its ID from the route to the lines service.
 */
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Services.Measurements;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace IxreNia.Web.Controllers.Measurements
{
    [ApiController]
    [Route("api/measurementLines")]
    public class MeasurementLinesController : ControllerBase
    {
        private readonly IMeasurementLinesService _measurementLinesService;

        public MeasurementLinesController(IMeasurementLinesService measurementLinesService)
        {
            _measurementLinesService = measurementLinesService;
        }

        [Authorize]
        [Route("GetByKey/{measurementId}")]
        [HttpGet]
        public IActionResult GetByKey(int measurementId)
        {
            // The ID names the parent measurement, not a line, so the result is that measurement's
            // lines.
            var result = _measurementLinesService.GetByMeasurementId(measurementId);
            return Ok(result);
        }

    }
}
