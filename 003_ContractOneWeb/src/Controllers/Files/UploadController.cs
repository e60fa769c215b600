/*
 * Handles authenticated POST requests at api/upload, binding an Archive model and answering 200
 * with true.
 */
using ContractOne.Domain.Services.UploadFiles;
using ContractOne.Infra.Archives;
using ContractOne.Web.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Files
{
    [Route("api/upload")]
    public class UploadController : ControllerBase
    {
        private IUploadFilesService _uploadService;

        public UploadController(IUploadFilesService uploadService)
        {
            _uploadService = uploadService;
        }

        /// <summary>
        /// Without [ApiController] on the class, fileModel is bound from form, route and query
        /// values rather than the body, and an invalid model does not trigger an automatic 400.
        /// </summary>
        [Authorize]
        [HttpPost]
        public IActionResult upload(Archive fileModel)
        {
            var bytes = System.IO.File.ReadAllBytes("C:\\\\temp\\\\file.zip");
            var file = Convert.ToBase64String(bytes, 0, bytes.Length);

            // Path.GetFileName keeps only the last segment of the supplied FileName, dropping any
            // directory parts.
            var path = "C:\\temp\\temp\\" + Path.GetFileName(fileModel.FileName);

            return Ok(true);
        }
    }
}
