/*
 * Exposes create, read, update, delete and a connection test for service connections. Every action
 * requires an authenticated caller. Each request goes straight to the scoped repository, with no
 * logic of its own besides setting the Id.
 */
using ContractOne.Shared.Web.Admin.Models;
using ContractOne.Shared.Web.Admin.Repositories;
using ContractOne.Shared.Web.Admin.Requests;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Admin.Controllers;

[ApiController]
[Route("api-admin/[controller]")]
[Authorize]
public class ServiceConnectionController : ControllerBase
{
    private readonly WindowServiceConnectionRepository _serviceConnectionStorage;

    public ServiceConnectionController(WindowServiceConnectionRepository serviceConnectionStorage)
    {
        _serviceConnectionStorage = serviceConnectionStorage;
    }

    [HttpGet("{id}")]
    public OkObjectResult GetBy(string id)
    {
        return new OkObjectResult(_serviceConnectionStorage.GetBy(id));
    }

    [HttpGet]
    public OkObjectResult GetAll([FromQuery] ServiceConnectionFilters filtros)
    {
        return Ok(_serviceConnectionStorage.GetAll(filtros));
    }

    [HttpPost]
    public CreatedResult Add([FromBody] ServiceConnection connection)
    {
        _serviceConnectionStorage.Add(connection);
        // Id is read after Add runs, so any value the repository assigns there becomes the
        // Location of the 201 response.
        return Created(connection.Id, connection);
    }

    [HttpPut("{id}")]
    public NoContentResult Update(string id, [FromBody] ServiceConnection connection)
    {
        // The route id overwrites any Id in the body, so the URL alone decides which record is
        // updated.
        connection.Id = id;
        _serviceConnectionStorage.Update(connection);
        return NoContent();
    }

    [HttpDelete("{id}")]
    public NoContentResult Delete(string id)
    {
        _serviceConnectionStorage.Delete(id);
        return NoContent();
    }

    /// <summary>
    /// PATCH api-admin/ServiceConnection/testConnection tests the connection exactly as sent,
    /// without loading anything by id. It returns an empty 200 once the repository call returns.
    /// </summary>
    [HttpPatch("testConnection")]
    public OkResult TestConnection([FromBody] ServiceConnection connection)
    {
        _serviceConnectionStorage.TestConnection(connection);
        return Ok();
    }
}
