/*
 * Exposes one authenticated GET endpoint that returns the documents attached to a contract
 * additive. It passes the route id straight to the injected repository and wraps whatever comes
 * back in a 200 response.
 */
using ContractOne.Domain.Contracts.ContractAdditives;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.AdditiveDocuments
{
    [Route("api/[controller]")]
    [ApiController]
    public class AdditiveDocumentsController : ControllerBase
    {
        private readonly IContractAdditiveDocumentRepository _repository;
        public AdditiveDocumentsController(IContractAdditiveDocumentRepository repository)
        {
            _repository = repository;
        }

        [Authorize]
        [HttpGet("GetDocumentsAdditive/{contractAdditiveId}")]
        public OkObjectResult GetDocumentsAdditive(int contractAdditiveId)
        {
            // The id comes from the URL segment, and the repository result is returned as is.
            var documents = _repository.GetDocuments(contractAdditiveId);
            return Ok(documents);

        }
    }
}
