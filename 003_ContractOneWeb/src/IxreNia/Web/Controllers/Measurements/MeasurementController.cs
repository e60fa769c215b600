/*
 * Exposes measurements over HTTP as a thin layer over the measurement service, with one action
 * answering a permission question. Most actions take IDs, paging offsets or status lists from the
 * route or query string and pass them on unchanged. Each one returns the service result, or true
 * once a void call completes. Add is the one action that changes its input: it stamps the
 * logged-in user onto the measurement before saving it. PaymentMeasurementProvisioning also reads
 * the session, to pass the user name along. Exceptions are not caught here, so they reach the
 * framework's error handling.
 */
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Measurements;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;

namespace IxreNia.Web.Controllers.Measurements
{
    /// <summary>
    /// Authorization is set per action, not at class level, so each action's own attribute decides
    /// whether it needs authentication.
    /// </summary>
    [ApiController]
    [Route("api/measurement")]

    public class MeasurementController : ControllerBase
    {
        private readonly ContractOne.Domain.Services.Measurements.IMeasurementService _measurementService;
        private readonly UserSession _userSession;
        private readonly IPermissionSbo _permissionSbo;

        /// <summary>
        /// The user session supplies claims for Add and PaymentMeasurementProvisioning. The
        /// permission service is used only by the add-permission check.
        /// </summary>
        public MeasurementController(ContractOne.Domain.Services.Measurements.IMeasurementService measurementService, UserSession userSession , IPermissionSbo  permissionSbo)
        {
            _measurementService = measurementService;
            _userSession = userSession;
            _permissionSbo = permissionSbo;
        }


        [Authorize]
        [Route("Add")]
        [HttpPost]
        public IActionResult Add(MeasurementAdd measurement)
        {
            // The user name and ID are taken from the session claims and overwrite any values in
            // the posted body, so the stored author always comes from the authenticated user.
            var currentUser = _userSession.GetUserClaims();
            measurement.UserName = currentUser.UserName;
            measurement.UserId = currentUser.UserId;

            var result = _measurementService.Add(measurement);
            return Ok(result);
        }

        [Authorize]
        [Route("Remove")]
        [HttpPost]
        public IActionResult Remove(Measurement measurement)
        {
            // Removal arrives as a POST with the whole measurement in the body. The response is
            // true whenever the service returns without throwing.
            _measurementService.Remove(measurement);

            return Ok(true);
        }

        
        [Authorize]
        [Route("Update")]
        [HttpPut]
        public IActionResult Update(Measurement measurement)
        {
            // Updates go through PUT, and the answer is true whenever the call returns normally.
            _measurementService.Update(measurement);
            return Ok(true);
        }

        
        [Authorize]
        [Route("GetAll")]
        [HttpGet]
        public IActionResult GetAll()
        {
            var result = _measurementService.GetAll();
            return Ok(result);
        }

        [Authorize]
        [HttpGet("GetAllByPagination/{skip}")]
        public OkObjectResult GetAllWithPagination(int skip)
        {
            // The skip offset is passed through as given. Page size and ordering are decided in
            // the service.
            var result = _measurementService.GetAllWithPagination(skip);
            return Ok(result);
        }

        [Authorize]
        [Route("GetByKey/{measurementId}")]
        [HttpGet]
        public IActionResult GetByKey(int measurementId)
        {
            var result = _measurementService.GetByKey(measurementId);
            return Ok(result);
        }

        [Authorize]
        [Route("GetByKeyWithoutlines/{measurementId}")]
        [HttpGet]
        public IActionResult GetByKeyWithoutlines(int measurementId)
        {
            // Same key as GetByKey, but this calls the service's lines-free lookup.
            var result = _measurementService.GetByKeyWithoutlines(measurementId);
            return Ok(result);
        }

        [Authorize]
        [Route("GetDiscountByKey/{measurementId}")]
        [HttpGet]
        public IActionResult GetDiscountByKey(int measurementId)
        {
            var result = _measurementService.GetDiscountByKey(measurementId);
            return Ok(result);
        }

        [Authorize]
        [Route("GetTaxByKey/{measurementId}")]
        [HttpGet]
        public IActionResult GetTaxByKey(int measurementId)
        {
            var result = _measurementService.GetTaxByKey(measurementId);
            return Ok(result);
        }

        [Authorize]
        [Route("GetByContractId/{contractId}")]
        [HttpGet]
        public IActionResult GetByContractId(int contractId)
        {
            var result = _measurementService.GetByContractId(contractId);
            return Ok(result);
        }

        [Authorize]
        [HttpGet("GetByContractIdWithPagination/{contractId}/{skip}")]
        public OkObjectResult GetByContractIdWithPagination(int contractId, int skip)
        {
            var result = _measurementService.GetByContractIdWithPagination(contractId, skip);
            return Ok(result);
        }

        [Authorize]
        [Route("GetMeasurementStatus")]
        [HttpGet]
        public IActionResult GetMeasurementStatus()
        {
            var result = _measurementService.GetMeasurementStatus();
            return Ok(result);
        }

        /// <summary>
        /// This overload and the parameterless one below share a name but have distinct routes: one
        /// is limited to a contract, the other covers all contracts.
        /// </summary>
        [Authorize]
        [HttpGet("GetGroupingStatusByContractId/{contractId}")]
        public OkObjectResult GetGroupingStatus(int contractId)
        {
            var result = _measurementService.GetGroupingStatusByContractId(contractId);
            return Ok(result);
        }
        [Authorize]
        [HttpGet("GetGroupingStatus")]
        public OkObjectResult GetGroupingStatus()
        {
            var result = _measurementService.GetGroupingStatus();
            return Ok(result);
        }

        [Authorize]
        [HttpGet("GetGroupingPurchaseStatusByContractId/{contractId}")]
        public OkObjectResult GetGroupingPurchaseStatusByContractId(int contractId)
        {
            var result = _measurementService.GetGroupingPurchaseStatusByContractId(contractId);
            return Ok(result);
        }
        [Authorize]
        [HttpGet("GetGroupingPurchaseStatus")]
        public OkObjectResult GetGroupingPurchaseStatus()
        {
            var result = _measurementService.GetGroupingPurchaseStatus();
            return Ok(result);
        }

        [Authorize]
        [Route("ChecaSeExisteRestricaoParaLancarNovaMedicaoDoContrato/{contractId}")]
        [HttpGet]
        public IActionResult ChecaSeExisteRestricaoParaLancarNovaMedicaoDoContrato(int contractId)
        {
            // The contract ID from the route is handed on as-is. The service result is returned
            // unchanged.
            var result = _measurementService.ChecaSeExisteRestricaoParaLancarNovaMedicaoDoContrato(contractId);
            return Ok(result);
        }

        [Authorize]
        [HttpGet]
        [Route("PaymentMeasurementProvisioning")]
        public IActionResult PaymentMeasurementProvisioning(ContractOne.Domain.BusinessOne.PurchaseInvoices.PurchaseInvoice purchaseInvoice)
        {
            var currentUser = _userSession.GetUserClaims();
            // Only the user name from the claims is passed on, together with the bound purchase
            // invoice.
            var result = _measurementService.PaymentMeasurementProvisioning(purchaseInvoice, currentUser.UserName);
            return Ok(result);
        }

        [HttpGet("GetAllPagesToPaginationByContractId/{contractId}")]
        public OkObjectResult GetAllPagesToPaginationByContractId(int contractId)
        {
            var result = _measurementService.GetAllPagesToPaginationByContractId(contractId);
            return Ok(result);
        }
        [Authorize]
        [HttpGet("GetAllPagesToPagination")]
        public OkObjectResult GetAllPagesToPagination()
        {
            // This action serves the page count for all measurements; the contract-scoped variant
            // above serves one contract.
            var result = _measurementService.GetAllMeasurementsPages();
            return Ok(result);
        }

        [Authorize]
        [HttpGet("measurementWithSelectedContractByIdOrSequence/{contractId}/{value}/{skip}")]
        public OkObjectResult GetMeasurementWithSelectedContractByIdOrSequence(int contractId, int value, int skip)
        {
            // Value, contractId and skip all come from route segments. For example,
            // .../measurementWithSelectedContractByIdOrSequence/12/5/0 gives contractId 12, value
            // 5 and skip 0.
            var result = _measurementService.GetMeasurementWithSelectedContractByIdOrSequence(contractId, value, skip);
            return Ok(result);
        }
        [Authorize]
        [HttpGet("byIdOrSequence/{value}/{skip}")]
        public OkObjectResult GetByIdOrSequence(int value, int skip)
        {
            var result = _measurementService.GetByIdOrSequence(value, skip);
            return Ok(result);
        }

        [Authorize]
        [HttpGet("GetByStatusWithAndPagination")]
        public OkObjectResult GetByStatusWithPagination([FromQuery] List<int> status, [FromQuery] int skip,[FromQuery] int? contractId)
        {
            // A list is bound from repeated query keys. For example, ?status=1&status=3&skip=20
            // gives status [1, 3] and skip 20. When contractId is left out it arrives as null.
            var result = _measurementService.GetByStatusWithPagination(status, skip, contractId);
            return Ok(result);
        }
        [Authorize]
        [HttpGet("GetMeasurementBySelectedPurchaseStatusWithPagination")]
        public OkObjectResult GetMeasurementBySelectedPurchaseStatusWithPagination([FromQuery] List<int> status, [FromQuery] int skip,[FromQuery] int? contractId)
        {
            // Same binding as the status variant above, but the lists hold purchase statuses.
            var result = _measurementService.GetByPurchaseStatusWithPagination(status, skip,contractId);
            return Ok(result);
        }

        [Authorize]
        [HttpGet("GetAllMeasurementPagesBySelectedStatus")]
        public OkObjectResult GetAllMeasurementPagesBySelectedStatus([FromQuery] List<int> status,[FromQuery] int? contractId)
        {
            var result = _measurementService.GetAllMeasurementPagesBySelectedStatus(status,contractId);
            return Ok(result);
        }

        [Authorize]
        [HttpGet("GetAllMeasurementPagesBySelectedPurchaseStatus")]
        public OkObjectResult GetAllMeasurementPagesBySelectedPurchaseStatus([FromQuery] List<int> status, [FromQuery] int? contractId)
        {
            var result = _measurementService.GetAllMeasurementPagesBySelectedPurchaseStatus(status, contractId);
            return Ok(result);
        }

        [Authorize]
        [HttpGet("GetAllMeasurementPagesBySelectedStatusAndPurchaseStatus")]
        public OkObjectResult GetAllMeasurementPagesBySelectedStatusAndPurchaseStatus([FromQuery] List<int> status, [FromQuery] List<int> purchaseStatus, int? contractId)
        {
            // Here contractId has no [FromQuery], but it is not in the route, so [ApiController]
            // inference still binds it from the query string.
            var result = _measurementService.GetAllMeasurementPagesBySelectedStatusAndPurchaseStatus(status, purchaseStatus, contractId);
            return Ok(result);
        }

        [Authorize]
        [HttpGet("GetAllMeasurementsByStatusAndPurchaseStatus")]
        public OkObjectResult GetAllMeasurementsByStatusAndPurchaseStatus([FromQuery] List<int> status,[FromQuery] List<int> purchaseStatus, [FromQuery] int skip, [FromQuery] int? contractId)
        {
            // Both status lists plus skip and the optional contract go to one service call.
            var result = _measurementService.GetAllMeasurementsByStatusAndPurchaseStatus(status, purchaseStatus, skip,contractId);
            return Ok(result);
        }

        [Authorize]
        [HttpGet("permissions/add")]
        public IActionResult HasPermissionToAdd()
        {
            // Reports whether the current user holds insert permission on the measurement-add
            // security entry, letting a caller check before posting to Add.
            var result = _permissionSbo.HasPermission(ContractOne.Domain.Authorizations.Security.MeasurementAdd, PermissionType.Insert);
            return Ok(result);
        }
}
}
