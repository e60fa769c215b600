/*
 * Registers a controller at api/dashboard whose constructor receives the dashboard service and the
 * UserSession from dependency injection and stores them in fields; the class declares no action
 * methods.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Tiles;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.DashBoard;

[ApiController]
[Route("api/dashboard")]
public class DashBoardController : ControllerBase
{
    private IDashBoardService _dashboardService;
    private UserSession _userSession;

    public DashBoardController(IDashBoardService dashboardService,
        UserSession userSession)
    {
        _dashboardService = dashboardService;
        _userSession = userSession;
    }
}
