/*
 * Routes down-payment requests for contracts to the down-payment service: paged listing, status
 * grouping, search by code or by status, adding, cancelling, attaching a provision and checking
 * posting restrictions. The class-level [Authorize] requires an authenticated caller for every
 * action. Each action returns the service result in a 200 response without inspecting it. Paged
 * reads take a skip value that is forwarded untouched, and getAllPages endpoints accept the same
 * criteria. The one action that does not reach the service asks the permission component about the
 * current user.
 */
using System.Collections.Generic;
using ContractOne.Domain.Authorizations;
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Services.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.ContractDocument;

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class ContractDownPaymentController : ControllerBase
{
    private readonly IContractDownPaymentService _contractDownPaymentService;
    /// <summary>
    /// Used only by HasPermissionToAdd; every other action goes through the down-payment service.
    /// </summary>
    private readonly IPermissionSbo _permissionSbo;

    public ContractDownPaymentController(IContractDownPaymentService contractDownPaymentService, IPermissionSbo permissionSbo)
    {
        _contractDownPaymentService = contractDownPaymentService;
        _permissionSbo = permissionSbo;
    }

    /// <summary>
    /// [HttpGet] and [Route] together give GET
    /// api/ContractDownPayment/GetShowDownPaysByContract/{contract}. The route token must keep the
    /// name contract so it binds to the parameter.
    /// </summary>
    [HttpGet]
    [Route("GetShowDownPaysByContract/{contract}")]
    public IActionResult GetShowDownPaysByContract(int contract)
    {
        return Ok(_contractDownPaymentService.GetShowDownPaysByContract(contract));
    }

    [HttpGet]
    [Route("GetApprovedDownPaysByContract/{contractId}")]
    public IActionResult GetApproveDownPaysByContract(int contractId)
    {
        return Ok(_contractDownPaymentService.GetApproveDownPaysByContract(contractId));
    }


    /// <summary>
    /// Cancellation is mapped to HTTP DELETE, and whatever the service's Cancel returns becomes the
    /// response body.
    /// </summary>
    [HttpDelete]
    [Route("Cancel/{id}")]
    public IActionResult Cancel(int id)
        => Ok(_contractDownPaymentService.Cancel(id));

    /// <summary>
    /// This is a POST without a body: only the down payment id from the route reaches the service.
    /// </summary>
    [HttpPost]
    [Route("AddProvision/{downPaymentId}")]
    public IActionResult AddProvision(int downPaymentId)
        => Ok(_contractDownPaymentService.AddProvision(downPaymentId));

    /// <summary>
    /// Under [ApiController], the complex ContractDownPaymentAdd parameter is bound from the JSON
    /// body. An invalid model is rejected with 400 before the service runs.
    /// </summary>
    [HttpPost]
    [Route("Add")]
    public IActionResult Add(ContractDownPaymentAdd contractDownPayment) =>
        Ok(_contractDownPaymentService.Add(contractDownPayment));

    /// <summary>
    /// Both segments must parse as integers, and skip is forwarded unchanged to the paginating
    /// service call.
    /// </summary>
    [HttpGet("getByContractId/{contractId}/{skip}")]
    public OkObjectResult GetByContractId(int contractId, int skip)
    {
        var contractsDownPayments = _contractDownPaymentService.GetByContractIdUsingPagination(contractId, skip);

        return Ok(contractsDownPayments);
    }

    [HttpGet("getAllDownPayments/{skip}")]
    public OkObjectResult GetAll(int skip)
    {
        var allContractDownPayments = _contractDownPaymentService.GetAllUsingPagination(skip);

        return Ok(allContractDownPayments);
    }

    /// <summary>
    /// Takes the same contractId and skip as getByContractId but calls a different service method,
    /// GetAllPagesOfDownpaymentsByContractId.
    /// </summary>
    [HttpGet("getAllPagesOfDownPaymentsByContractId/{contractId}/{skip}")]
    public OkObjectResult GetAllPagesOfDownpaymentsByContractId(int contractId, int skip)
    {
        var allPagesOfDownPayments = _contractDownPaymentService.GetAllPagesOfDownpaymentsByContractId(contractId, skip);

        return Ok(allPagesOfDownPayments);
    }

    [HttpGet("getAllPagesOfDownPayments/{skip}")]
    public OkObjectResult GetAllPagesOfAllDownPayments(int skip)
    {
        var allPagesOfDownPayments = _contractDownPaymentService.GetAllPagesOfDownPayments(skip);

        return Ok(allPagesOfDownPayments);
    }
    
    [HttpGet("getAllStatusGroup")]
    public OkObjectResult GetAllStatus()
    {
        var allStatus = _contractDownPaymentService.GetAllStatus();

        return Ok(allStatus);
    }
    
    [HttpGet("getAllStatusGroupByContractId/{contractId}")]
    public OkObjectResult GetAllStatusGroupByContractId(int contractId)
    {
        var allStatus = _contractDownPaymentService.GetAllStatusGroupByContractId(contractId);

        return Ok(allStatus);
    }
    
    /// <summary>
    /// Passes id, contractId and skip to the service in the same order as the three route segments.
    /// </summary>
    [HttpGet("getByCodeAndContractId/{id}/{contractId}/{skip}")]
    public OkObjectResult GetByCodeAndContractId(int id,int contractId, int skip)
    {
        var contractsDownPayments = _contractDownPaymentService.GetByCodeAndContractId(id,contractId,skip);

        return Ok(contractsDownPayments);
    }
    
    /// <summary>
    /// Only one integer is bound here; how it is matched against codes or contracts is left to
    /// GetByCodeOrContractId.
    /// </summary>
    [HttpGet("getByCodeOrContractId/{code}/{skip}")]
    public OkObjectResult GetByCodeOrContractId(int code, int skip)
    {
        var contractsDownPayments = _contractDownPaymentService.GetByCodeOrContractId(code,skip);

        return Ok(contractsDownPayments);
    }

    /// <summary>
    /// Query binding collects repeated keys, so ?status=1&amp;status=3&amp;skip=20 gives status [1,
    /// 3] and skip 20. An absent contractId stays null, and an absent skip becomes 0.
    /// </summary>
    [HttpGet("getByStatus")]
    public OkObjectResult GetByStatus([FromQuery] List<int> status, [FromQuery] int skip, [FromQuery] int? contractId)
    {
        var contractsDownPayments = _contractDownPaymentService.GetByStatus(status,skip, contractId);

        return Ok(contractsDownPayments);
    }

    /// <summary>
    /// Binds status and contractId the same way as getByStatus but takes no skip.
    /// </summary>
    [HttpGet("getAllPagesByStatus")]
    public OkObjectResult getAllPagesByStatus([FromQuery] List<int> status,  [FromQuery] int? contractId)
    {
        var allPagesOfDownPayments = _contractDownPaymentService.GetAllPagesByStatus(status, contractId);

        return Ok(allPagesOfDownPayments);
    }

    /// <summary>
    /// The restriction result is returned with 200 whatever it says, so the caller has to read the
    /// body to learn whether posting is restricted.
    /// </summary>
    [HttpGet("checkIfThereIsARestrictionOnPostingADownPayment/{contractId}")]
    public OkObjectResult CheckIfThereIsARestriction(int contractId)
    {
        var result = _contractDownPaymentService.CheckIfThereIsARestriction(contractId);

        return Ok(result);
    }

    /// <summary>
    /// Asks whether the current user holds Security.ContractDownPaymentAdd at the
    /// AuthorizationAllowed level. The answer is sent in a 200 body instead of being turned into a
    /// 403.
    /// </summary>
    [HttpGet("permissions/add")]
    public IActionResult HasPermissionToAdd()
    {
        var resultResponse = _permissionSbo.HasPermission(Security.ContractDownPaymentAdd, PermissionType.AuthorizationAllowed);

        return Ok(resultResponse);
    }
}
