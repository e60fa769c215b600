/*
 * Serves the contract REST endpoints under api/contract, and every one of them requires an
 * authenticated caller. Create, update and delete, single-contract lookups, lines, taxes,
 * measurement lines and financial balance go through the contract service. Listings, paging,
 * grouping and search calls read the repository directly, and the Add-permission check asks the
 * permission provider. Each action forwards its route, query or body values unchanged and wraps
 * whatever comes back in a 200 response, and the class keeps no state beyond the three injected
 * dependencies.
 */
using ContractOne.Domain;
using ContractOne.Domain.Authorizations;
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Web.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
namespace ContractOne.Web.Controllers.Contracts;

[ApiController]
[Route("api/contract")]
public class ContractController : ControllerBase
{
    private readonly IContractRepository _contractRepository;
    private readonly ContractOne.Domain.Services.Contracts.IContractService _contractService;
    private readonly IPermissionSbo _permissionSbo;

    public ContractController(IContractRepository contractRepository, ContractOne.Domain.Services.Contracts.IContractService contractService, IPermissionSbo permissionSbo)
    {
        _contractRepository = contractRepository;
        _contractService = contractService;
        _permissionSbo = permissionSbo;
    }

    /// <summary>
    /// Add, Remove and Update share the bare api/contract path and differ only by HTTP verb;
    /// because the class has [ApiController], the complex Contract parameter is read from the JSON
    /// body in each.
    /// </summary>
    [HttpPost]
    [Authorize]
    public IActionResult Add(Contract contract)
    {
        _contractService.Add(contract);
        return Ok();
    }
    
    [HttpDelete]
    [Authorize]
    public async Task<IActionResult> Remove(Contract contract)
    {
        _contractService.Remove(contract);
        return Ok();
    }
    
    [HttpPut]
    [Authorize]
    public IActionResult Update(Contract contract)
    {
        _contractService.Update(contract, true);
        // Ok(true) sends a JSON body of true, whereas Add and Remove answer with an empty 200.
        return Ok(true);
    }
    
    /// <summary>
    /// The {id} segment has no type constraint, but literal routes such as Selection, allContracts
    /// and lastContractId outrank a parameter segment, so api/contract/Selection reaches
    /// GetAllForSelection; a non-numeric id fails int binding and [ApiController] answers 400
    /// before this body runs.
    /// </summary>
    [HttpGet]
    [Authorize]
    [Route("{id}")]
    public IActionResult GetKey(int id)
    {
        var contract = _contractService.GetByKey(id);
        return Ok(contract);
    }

    [HttpGet]
    [Authorize]
    [Route("Lines/{id}")]
    public IActionResult GetLinesByContract(int id)
    {
        var contractLines = _contractService.GetLinesByContract(id);
        return Ok(contractLines);
    }
    
    [HttpGet("Taxes/{id}")]
    [Authorize]
    public OkObjectResult GetContractTaxesById(int id)
    {
        var contractTaxes = _contractService.GetAllTaxesByContractId(id);
        return Ok(contractTaxes);
    }

    [HttpGet]
    [Authorize]
    [Route("InvoicingMeasurement/{id}")]
    public IActionResult GetMeasurementContractLines(int id)
    {
        var contractLines = _contractService.GetMeasurementContractLines(id);

        return Ok(contractLines);
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAll()
    {
        var contracts = _contractRepository.All();
        return Ok(contracts);
    }

    [HttpGet]
    [Authorize]
    [Route("Selection")]
    public IActionResult GetAllForSelection()
    {
        var contracts = _contractRepository.All();
        // Wrapping the result in a ContractList makes this endpoint's response shape whatever
        // ContractList exposes, rather than the raw sequence GetAll sends.
        var contractsList = new ContractList(contracts);
        return Ok(contractsList);
    }

    [HttpGet]
    [Authorize]
    [Route("all/{skip}")]
    public IActionResult GetAllSkiped(int skip)
    {
        // Pages are fixed at six, newest Id first: with ids 1 to 20 and skip 6, the ordering gives
        // 20 down to 1, skipping six leaves 14 down to 1, and Take(6) returns 14 down to 9. The
        // caller passes an item offset, not a page number.
        var contracts = _contractRepository.All().OrderByDescending(c => c.Id).Skip(skip).Take(6).ToList();
        return Ok(contracts);
    }
    
    [Authorize]
    [HttpGet]
    [Route("allContracts")]
    public IActionResult GetAllContractAndItens()
    {
        var contracts = _contractRepository.All();

        return Ok(contracts);
    }
    
    [Authorize]
    [HttpGet]
    [Route("lastContractId")]
    public IActionResult GetLastContractId()
    {
        var contract = _contractService.GetLastContractId();
        return Ok(contract);
    }

    [Authorize]
    [HttpGet("GetByStatusId")]
    public OkObjectResult GetByStatusId([FromQuery()] List<int> status, [FromQuery()]int skip)
    {
        // status and type arrive as repeated query keys, e.g. ?status=1&status=3&skip=12 binds to
        // [1,3] and 12; an absent skip binds as 0, and the repository does the filtering and
        // paging.
        var contracts = _contractRepository.GetByStatusIdWithPagination(status, skip);

        return Ok(contracts);
    }
    
    [Authorize]
    [HttpGet("GetByTypeId")]
    public OkObjectResult GetByTypeId([FromQuery()] List<int> type, [FromQuery()]int skip)
    {
        var contracts = _contractRepository.GetByTypeIdWithPagination(type, skip);

        return Ok(contracts);
    }
    
    [Authorize]
    [HttpGet("GetByStatusIdAndTypeId")]
    public OkObjectResult GetByStatusIdAndTypeId([FromQuery()] List<int> status, [FromQuery()] List<int> type, [FromQuery()]int skip)
    {
        var contracts = _contractRepository.GetByStatusIdAndTypeId(status, type, skip);

        return Ok(contracts);
    }
    
    [Authorize]
    [HttpGet("GetAllContractPages")]
    public OkObjectResult GetAllContractPages()
    {
        var contracts = _contractRepository.GetAllContractPages();

        return Ok(contracts);
    }
    
    [Authorize]
    [HttpGet("GetGroupingStatus")]
    public OkObjectResult GetGroupingStatus()
    {
        var contracts = _contractRepository.GetGroupingStatus();

        return Ok(contracts);
    }

    [Authorize]
    [HttpGet("GetTypesGroup")]
    public OkObjectResult GetTypesGrouping()
    {
        var contracts = _contractRepository.GetTypesGrouping();

        return Ok(contracts);
    }
    
    [Authorize]
    [HttpGet("getAllPagesByStatus")]
    public OkObjectResult GetAllPagesByStatus([FromQuery()] List<int> status)
    {

        // The getAllPages* endpoints take the same status and type query lists as the paged
        // queries but no skip, forwarding them to the repository's matching GetAllPages* method.
        var pages = _contractRepository.GetAllPagesByStatus(status);

        return Ok(pages);
    }
    
    [Authorize]
    [HttpGet("getAllPagesByType")]
    public OkObjectResult GetAllPagesByType([FromQuery()] List<int> type)
    {

        var pages = _contractRepository.GetAllPagesByType(type);

        return Ok(pages);
    }
    
    [Authorize]
    [HttpGet("getAllPagesByStatusAndType")]
    public OkObjectResult GetAllPagesByStatusAndTypeId([FromQuery()] List<int> status, [FromQuery()] List<int> type)
    {

        var pages = _contractRepository.GetAllPagesByStatusAndTypeId(status, type);

        return Ok(pages);
    }
    
    [Authorize]
    [HttpGet("getAllPagesBySearchFieldSearch/{value}")]
    public OkObjectResult GetAllPagesBySearchFieldSearch(string value)
    {

        var pages = _contractRepository.GetAllPagesBySearchFieldSearch(value);

        return Ok(pages);
    }
    
    [Authorize]
    [HttpGet("getByContractIdOrAlternativeNumber/{code}/{skip}")]
    public OkObjectResult GetByContractIdOrAlternativeNumber(string code,int skip)
    {
        // code is a string segment, so numeric ids and alternative numbers fit the same route;
        // skip is the paging offset passed through.
        var contract = _contractRepository.GetByContractIdOrAlternativeNumber(code, skip);
        
        return Ok(contract);
    }

    [Authorize]
    [HttpGet("getByAlternativeNumber/{alternativeNumber}")]
    public OkObjectResult GetByAlternativeNumber(string alternativeNumber)
    {
        var contract = _contractService.GetByAlternativeNumber(alternativeNumber);
        
        return Ok(contract);
    }

    [Authorize]
    [HttpGet("permissions/open")]
    public IActionResult HasPermissionToAdd()
    {
        // The reply is 200 whatever the answer; the result of checking the Add permission on
        // Security.ContractsManager is the body, so callers must read the value rather than the
        // status code.
        var responsePermission = _permissionSbo.HasPermission(Security.ContractsManager, PermissionType.Add);
        
        return Ok(responsePermission);
    }
    
    [Authorize]
    [HttpGet("downloadedFinancialBalanceOfContract/{contractId}")]
    public IActionResult GetDownloadedFinancialBalanceOfContract(int contractId)
    {
        var response = _contractService.GetDownloadedFinancialBalanceOfContract(contractId);
        return Ok(response);
    }
}
