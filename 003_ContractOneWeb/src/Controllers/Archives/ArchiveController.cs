/*
 * Holds an archive repository received through constructor injection and maps to the route
 * api/Archive, since [controller] drops the Controller suffix.
 */
using ContractOne.Infra.Archives;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Archives
{
    [Route("api/[controller]")]
    [ApiController]
    public class ArchiveController : ControllerBase
    {
        private readonly IArchiveRepository _archiveRepository;

        public ArchiveController(IArchiveRepository archiveRepository)
        {
            _archiveRepository = archiveRepository;
        }
    }
}
