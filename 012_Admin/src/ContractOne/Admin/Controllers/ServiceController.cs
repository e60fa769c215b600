/*
 * Manages Windows service records and their lifecycle over authenticated endpoints: CRUD, plus
 * PATCH actions that test a host, authenticate a service's user, install, start, uninstall and
 * stop. Each action hands its body to the scoped repository. Update and Install also read the
 * administrator credentials from the caller's claims through the base class, so both throw when
 * those claims are missing.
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
public class ServiceController : BaseAdminController
{
    private readonly WindowServiceRepository _serviceStorage;

    public ServiceController(WindowServiceRepository serviceStorage)
    {
        _serviceStorage = serviceStorage;
    }

    [HttpGet("{id}")]
    public OkObjectResult GetBy(string id)
    {
        return new OkObjectResult(_serviceStorage.GetBy(id));
    }

    [HttpGet]
    public OkObjectResult GetAll([FromQuery] ServiceFilters filters)
    {
        return new OkObjectResult(_serviceStorage.GetAll(filters));
    }

    [HttpPost]
    public CreatedResult Add([FromBody] ContractOne.Shared.Web.Admin.Models.Service service)
    {
        _serviceStorage.Add(service);
        // The Location of the 201 is the Id as it stands after Add.
        return Created(service.Id, service);
    }

    [HttpPut("{id}")]
    public NoContentResult Update(string id, [FromBody] ContractOne.Shared.Web.Admin.Models.Service service)
    {
        // The route id takes precedence over the body's Id before the update runs with the admin
        // credentials.
        service.Id = id;
        _serviceStorage.Update(service, GetWindowCredentials());
        return NoContent();
    }

    [HttpDelete("{id}")]
    public NoContentResult Delete(string id)
    {
        _serviceStorage.Delete(id);
        return NoContent();
    }

    /// <summary>
    /// The route segments differ from the method names, and clients must call the segment, for
    /// example PATCH api-admin/Service/iniciar for Initiate.
    /// </summary>
    [HttpPatch("testarDisponibilidadeHost")]
    public NoContentResult TestHostAvailability([FromBody] TestServiceHostDto request)
    {
        _serviceStorage.TestHostAvailability(request);
        return NoContent();
    }

    [HttpPatch("autenticarUsuario")]
    public NoContentResult AuthenticateUser([FromBody] ContractOne.Shared.Web.Admin.Models.Service request)
    {
        _serviceStorage.AuthenticateUser(request);
        return NoContent();
    }

    [HttpPatch("instalar")]
    public NoContentResult Install([FromBody] ContractOne.Shared.Web.Admin.Models.Service service)
    {
        // Credentials are read before the repository is called, so a caller without the claims
        // gets an exception and the install is never attempted.
        var user = GetWindowCredentials();
        _serviceStorage.Install(service, user);
        return NoContent();
    }

    [HttpPatch("iniciar")]
    public NoContentResult Initiate([FromBody] ContractOne.Shared.Web.Admin.Models.Service service)
    {
        // Unlike Install and Update, start, uninstall and stop pass no administrator credentials
        // to the repository.
        _serviceStorage.Initiate(service);
        return NoContent();
    }

    [HttpPatch("desinstalar")]
    public NoContentResult Uninstall([FromBody] ContractOne.Shared.Web.Admin.Models.Service service)
    {
        _serviceStorage.Uninstall(service);
        return NoContent();
    }

    [HttpPatch("parar")]
    public NoContentResult Stop([FromBody] ContractOne.Shared.Web.Admin.Models.Service service)
    {
        _serviceStorage.Stop(service);
        return NoContent();
    }
}
