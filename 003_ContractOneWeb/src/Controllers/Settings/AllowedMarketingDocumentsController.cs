/*
 * Serves the allowed marketing document settings under api/allowedMarketingDocuments. Each action
 * passes its bound input straight to the settings service. Writes answer true once the service
 * returns without throwing. One action also asks the permission service whether the current user
 * may add purchase documents.
 */
using ContractOne.Domain.Authorizations;
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Domain.Services.Settings;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings
{
    [ApiController, Route("api/allowedMarketingDocuments")]
    public class AllowedMarketingDocumentsController : ControllerBase
    {
        private IAllowedMarketingDocumentsService _allowedMarketingDocumentsService;
        private readonly IPermissionSbo _permissionSbo;

        public AllowedMarketingDocumentsController(IAllowedMarketingDocumentsService allowedMarketingDocumentsService, IPermissionSbo permissionSbo)
        {
            _allowedMarketingDocumentsService = allowedMarketingDocumentsService;
            _permissionSbo = permissionSbo;
        }

        /// <summary>
        /// Add and Update return true only after the service call returns. An exception from the
        /// service skips that response.
        /// </summary>
        [Authorize]
        [Route("add"), HttpPost]
        public IActionResult Add(Domain.Security.Settings.AllowMarketingDocument marketingDocument)
        {
            _allowedMarketingDocumentsService.Add(marketingDocument);
            return Ok(true);
        }

        [Authorize]
        [HttpPost, Route("update")]
        public IActionResult Update(Domain.Security.Settings.AllowMarketingDocument allowMarketing)
        {
            _allowedMarketingDocumentsService.Update(allowMarketing);
            return Ok(true);
        }

        [Authorize]
        [HttpGet, Route("byKey/{id}")]
        public IActionResult GetByKey(int id)
        {
            var allowMarketingDocuments = _allowedMarketingDocumentsService.GetByKey(id);
            return Ok(allowMarketingDocuments);
        }

        /// <summary>
        /// GetAll has no route template, so it answers a GET on the base route itself.
        /// </summary>
        [HttpGet, Authorize]
        public IActionResult GetAll()
        {
            var allowMarketingDocuments = _allowedMarketingDocumentsService.GetAll();
            return Ok(allowMarketingDocuments);
        }
           
        [Authorize]
        [HttpPost, Route("active/{id}")]
        public IActionResult Active(int id)
        {
            _allowedMarketingDocumentsService.Active(id);
            return Ok(true);
        }

        /// <summary>
        /// The removal is not a single batch call.
        /// </summary>
        [Authorize]
        [HttpPost, Route("removeSelecteds")]
        public IActionResult RemoveFromList(List<Domain.Security.Settings.AllowMarketingDocument> allowMarketingDocuments)
        {
            // Items are removed one service call at a time, in list order. An exception stops the
            // loop at that item, and items after it are never passed to Remove.
            allowMarketingDocuments.ForEach(document => { 
                _allowedMarketingDocumentsService.Remove(document);
            });
            return Ok(true);
        }

        [Authorize]
        [HttpGet("permissions/open")]
        public IActionResult HasPermissionToAdd()
        {
            // Returns whatever HasPermission yields for the Add permission on
            // Security.PurchaseDocument, even though the route is named permissions/open.
            var result = _permissionSbo.HasPermission(Security.PurchaseDocument, ContractOne.Domain.BusinessOne.UserPermissions.PermissionType.Add);
            return Ok(result);
        }
    }
}
