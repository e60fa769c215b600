/*
 * Serves measurement down payments read through the down-payment service, looked up by a document
 * entry number taken from the route.
 */
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Measurements;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace IxreNia.Web.Controllers.Measurements
{
    [ApiController]
    [Route("api/measurementDownPayment")]
    public class MeasurementDownPaymentController : ControllerBase
    {
        private readonly IMeasurementDownPaymentService _measurementDownPaymentService;
        private readonly UserSession _userSession;

        public MeasurementDownPaymentController(IMeasurementDownPaymentService measurementDownPaymentService, UserSession userSession)
        {
            _measurementDownPaymentService = measurementDownPaymentService;
            _userSession = userSession;
        }

        [Authorize]
        [Route("GetMeasurementDownPaymentByDocEntry/{docEntry}")]
        [HttpGet]
        public IActionResult GetMeasurementDownPaymentByDocEntry(int docEntry)
        {
            // The docEntry route segment must parse as an int, or routing binding fails. The
            // service result is returned in a 200 as-is.
            var result = _measurementDownPaymentService.GetMeasurementDownPaymentByDocEntry(docEntry);
            return Ok(result);
        }

    }
}
