/*
 * Lists and adds document-number settings under api/documentNumber, both behind authorization.
 * Reads go straight to the repository, while writes go through the service.
 */
using ContractOne.Domain.Security.Settings.DocumentNumbers;
using ContractOne.Domain.Services.Settings;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings
{
    [ApiController, Route("api/documentNumber")]
    public class DocumentNumberController : ControllerBase
    {
        private IDocumentNumberRepository _documentNumberRepository;
        private IDocumentNumberService _documentNumberService;

        public DocumentNumberController(IDocumentNumberRepository documentNumberRepository, IDocumentNumberService documentNumberService)
        {
            _documentNumberRepository = documentNumberRepository;
            _documentNumberService = documentNumberService;
        }

        /// <summary>
        /// All and Add share the base route and are told apart only by the HTTP verb, GET or POST.
        /// </summary>
        [HttpGet, Authorize]
        public IActionResult All()
        {
            var docNumbers = _documentNumberRepository.All();
            return Ok(docNumbers);
        }

        [HttpPost, Authorize]
        public IActionResult Add(DocumentNumber docNumber)
        {
            // Add replies true once the service returns. Any exception skips that reply.
            _documentNumberService.Add(docNumber);
            return Ok(true);
        }
    }
}
