/*
 * Serves a read-only endpoint, GET api/lengthMeasure, which returns every length measure from the
 * injected repository in a 200 response. The repository arrives through constructor injection and
 * is the controller's only state.
 */
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.BusinessOne.Projects;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.Measurement
{
    [ApiController]
    [Route("api/lengthMeasure")]
    public class LengthMeasureController: ControllerBase
    {
        public ILengthMeasureRepository _lengthmeasure;
        
        public LengthMeasureController(ILengthMeasureRepository lmeasure)
        {
            _lengthmeasure = lmeasure;
        }
        
        [HttpGet]
        public IActionResult GetAll()
        {
            var result = _lengthmeasure.GetAll();
            return Ok(result);
        }
    }
}
