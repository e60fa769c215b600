/*
 * Manages undertaking warehouse records under api/undertakingWarehouse: single create, remove and
 * update, lookups by key, by project code or all, and two bulk saves, one of them tied to a
 * project name. Every action is behind Authorize, forwards to IUndertakingWarehouseService and
 * returns the service result as a 200 body.
 */
using ContractOne.Domain.Security.Settings.UndertakingWarehouses;
using ContractOne.Domain.Services.Settings.UndertakingWarehouses;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings.UndertakingWarehouses;

[ApiController]
[Route("api/undertakingWarehouse")]
public class UndertakingWarehouseController:ControllerBase
{
    private IUndertakingWarehouseService _UndertakingWarehouseService;

    public UndertakingWarehouseController(IUndertakingWarehouseService UndertakingWarehouseService)
    {
        _UndertakingWarehouseService = UndertakingWarehouseService;
    }
    
    [Authorize]
    [HttpPost]
    [Route("create")]
    public IActionResult Create(UndertakingWarehouse undertakingWarehouse)
    {
        var response = _UndertakingWarehouseService.Add(undertakingWarehouse);

        return Ok(response);
    }
    
    [Authorize]
    [HttpPost]
    [Route("remove")]
    public IActionResult Remove(UndertakingWarehouse undertakingWarehouse)
    {
        // Remove posts the entity in the body and calls the service's Delete.
        var response = _UndertakingWarehouseService.Delete(undertakingWarehouse);

        return Ok(response);
    }
    
    [Authorize]
    [HttpPut]
    [Route("update")]
    public IActionResult Update(UndertakingWarehouse undertakingWarehouse)
    {
        var response = _UndertakingWarehouseService.Update(undertakingWarehouse);

        return Ok(response);
    }
    
    [Authorize]
    [HttpGet]
    [Route("getByKey/{id}")]
    public IActionResult GetByKey(int id)
    {
        var UndertakingWarehouses = _UndertakingWarehouseService.GetByKey(id);

        return Ok(UndertakingWarehouses);
    }
    
    /// <summary>
    /// The route keeps the capitalized GetAllByPrjCode segment, and prjCode is bound from the
    /// trailing segment.
    /// </summary>
    [Authorize]
    [Route("GetAllByPrjCode/{prjCode}")]
    [HttpGet]
    public IActionResult GetAllByPrjCode(string prjCode)
    {
        var UndertakingWarehouses = _UndertakingWarehouseService.GetAllByPrjCode(prjCode);

        return Ok(UndertakingWarehouses);
    }
    
    [Authorize]
    [HttpGet]
    [Route("getAll")]
    public IActionResult GetAll()
    {
        var UndertakingWarehouses = _UndertakingWarehouseService.GetAll();

        return Ok(UndertakingWarehouses);
    }

    [Authorize]
    [Route("saveFromList")]
    [HttpPost]
    public IActionResult AddFromList(List<UndertakingWarehouse> undertakingWarehouses)
    {
        // saveFromList hands the list to SaveFromList without any project name, unlike
        // saveFromListByProject below.
        var response = _UndertakingWarehouseService.SaveFromList(undertakingWarehouses);

        return Ok(response);
    }

    /// <summary>
    /// The list binds from the JSON body and nomeDoProjeto from the query string. [ApiController]
    /// reads complex types from the body and simple ones from the query, so a request looks like
    /// POST saveFromListByProject?nomeDoProjeto=X.
    /// </summary>
    [Authorize]
    [Route("saveFromListByProject")]
    [HttpPost]
    public IActionResult AddFromListByProject(List<UndertakingWarehouse> undertakingWarehouses,
        string nomeDoProjeto)
    {
        // The service's saveFromListByProject receives both the list and the project name, and its
        // result becomes the response body.
        var response = _UndertakingWarehouseService.saveFromListByProject(undertakingWarehouses, nomeDoProjeto);

        return Ok(response);
    }
}
