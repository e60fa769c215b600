/*
 * Handles purchase documents over HTTP: it creates and updates requests, creates purchase
 * invoices, runs searches, pages pending items, steps through records, approves or cancels drafts
 * and serves attachments. Many actions read the caller's user name or id from the injected
 * UserSession. They either pass that identity to a service or use it to look up the user row,
 * whose code and id are then written into the search filter. Reads such as navigation and
 * downloads go straight to the repository, while writes go through the document, invoice or draft
 * services. An UnauthorizedCompanyException from a create or update becomes a 401 problem
 * response.
 */
using System.Net;
using ContractOne.Common.Exeptions;
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.PurchaseInvoices;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.DocumentsPurchase;
using ContractOne.Domain.Services.PurchaseInvoices;
using ContractOne.Domain.Services.Sbo;
using ContractOne.Domain.Users;
using ContractOne.Infra.Archives;
using ContractOne.Shared.Web.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using static Microsoft.AspNetCore.Http.StatusCodes;

namespace ContractOne.Web.Controllers.DocumentsPurchase
{
    [ApiController]
    [Route("api/documents")]
    public class DocumentsController : ControllerBase
    {
        /// <summary>
        /// This repository is used directly for record navigation, archive lookup, draft approval
        /// and down-payment queries, alongside the service that handles adds, updates and searches.
        /// </summary>
        private IDocumentPurchaseRepository _requestPurchaseRepository;
        private IDocumentPurchaseService _requestPurchaseService;
        private IUserRepository _userRepository;
        private IDraftDocumentService _draftDocumentService;
        private readonly IPurchaseInvoiceService _purchaseInvoiceService;
        /// <summary>
        /// This per-request session supplies the caller's claims; actions that need the caller's
        /// user name or id read them from here instead of from the request body.
        /// </summary>
        private readonly UserSession _userSession;
        public DocumentsController(IDocumentPurchaseService reqPurchase, IDocumentPurchaseRepository reqPurchaseRepository, IUserRepository userRepository, IPurchaseInvoiceService purchaseInvoiceService, UserSession userSession, IDraftDocumentService draftDocumentService)
        {
            _requestPurchaseService = reqPurchase;
            _requestPurchaseRepository = reqPurchaseRepository;
            _userRepository = userRepository;
            _purchaseInvoiceService = purchaseInvoiceService;
            _userSession = userSession;
            _draftDocumentService = draftDocumentService;
        }
        [Authorize]
        [HttpPost]
        [Route("createRequest")]
        public IActionResult CreateRequestPurchase(DocumentPurchase requestPurchase)
        {

            try
            {
                // The creator passed to the service is the user name from the claims, not any name
                // carried in the posted document.
                var userClaims = _userSession.GetUserClaims();
                var userName = userClaims.UserName;
                int result = _requestPurchaseService.Add(requestPurchase, userName);
                return Ok(result);
            }
            catch (UnauthorizedCompanyException)
            {
                throw new ProblemDetailsException("Sem autorização", HttpStatusCode.Unauthorized);
            }

        }

        /// <summary>
        /// Create invoice in Sap b1
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("createInvoice")]
        public IActionResult CreateInvoice(PurchaseInvoice purchaseInvoice)
        {

            try
            {
                var userClaims = _userSession.GetUserClaims();
                var userName = userClaims.UserName;
                // This follows the same flow as request creation but goes through the purchase
                // invoice service; its integer result becomes the response body.
                int result = _purchaseInvoiceService.Add(purchaseInvoice, userName);
                return Ok(result);
            }
            catch (UnauthorizedCompanyException)
            {
                throw new ProblemDetailsException("Sem autorização", HttpStatusCode.Unauthorized);
            }
            catch (Exception)
            {

                throw;
            }

        }

        [Authorize]
        [HttpPost]
        [Route("updateRequest")]
        public IActionResult UpdateRequestPurchase(DocumentPurchase requestPurchase)
        {

            try
            {
                var userClaims = _userSession.GetUserClaims();
                int result = 0;
                var userName = userClaims.UserName;
                // Status "N" takes the create path, which saves the posted document as a new
                // document derived from it. Any other status updates the document in place, and
                // the response stays 0.
                if (requestPurchase.StatusId == "N")
                {
                    requestPurchase.DateAdd = DateTime.Now;
                    // The comment gets a prefix pointing back to the source. For example, Id 15,
                    // DocNum 200 and comments "check" give "Documento Origem 15 - Docnum: 200.
                    // check".
                    requestPurchase.Comments = $"Documento Origem {requestPurchase.Id} - Docnum: {requestPurchase.DocNum}. {requestPurchase.Comments}";

                    if (requestPurchase.Archives.Count > 0)
                    {
                        // Archives with a nonzero Id are re-read from the repository by Id and
                        // file name. A null lookup is replaced with an empty Archive, so the
                        // projection below receives no null element.
                        var archiveInDB = requestPurchase.Archives.Where(x => x.Id != 0).ToList().Select(x => _requestPurchaseRepository.GetByIdArchive(x.Id, x.FileName) ?? new Archive()).ToList();

                        var archiveInNextDoc = archiveInDB.Select(x =>
                        {
                            // FileName and FileType are kept apart, so name "invoice" with type
                            // "pdf" gives "invoice.pdf" both for the disk lookup and for the new
                            // archive's FileName.
                            var archiveFileNameToSearch = x.FileName + "." + x.FileType;
                            var filePathSearchAttach = Path.Combine(x.DirectoryName, archiveFileNameToSearch);

                            // If a stored attachment is missing from disk, the whole update stops
                            // with message M460 before Add is reached.
                            if (!System.IO.File.Exists(filePathSearchAttach))
                            {
                                throw new Exception(MessageService.Message(MessageSystem.M460));
                            }

                            byte[] fileBytes = System.IO.File.ReadAllBytes(filePathSearchAttach);
                            // The file content is carried forward as base64 with an empty
                            // directory, in the same shape as attachments uploaded in the request.
                            string archiveBase64 = Convert.ToBase64String(fileBytes, 0, fileBytes.Length);

                            return new Archive
                            {
                                FileBase64String = archiveBase64,
                                DirectoryName = string.Empty,
                                FileDate = DateTime.Now,
                                FileName = archiveFileNameToSearch
                            };
                        }).ToList();

                        // Archives that already carry base64 content in the request are passed
                        // through, with the extension appended to their name.
                        var archiveFileNameToNotSearch = requestPurchase.Archives.Where(x => !string.IsNullOrWhiteSpace(x.FileBase64String)).Select(x =>
                        {
                            var archiveFileNameToTransfer = x.FileName + "." + x.FileType;
                            return new Archive
                            {
                                FileBase64String = x.FileBase64String,
                                DirectoryName = string.Empty,
                                FileDate = DateTime.Now,
                                FileName = archiveFileNameToTransfer
                            };
                        }).ToList();

                        // The list is rebuilt rather than edited, so an entry with Id 0 and no
                        // base64 content does not reach the new document. Files read from disk
                        // come first, followed by the ones sent in the request.
                        requestPurchase.Archives = new List<Archive>();
                        requestPurchase.Archives.AddRange(archiveInNextDoc);
                        requestPurchase.Archives.AddRange(archiveFileNameToNotSearch);

                    }

                    // The value returned by Add is what the client receives on this path.
                    result = _requestPurchaseService.Add(requestPurchase, userName);
                }
                else
                {
                    // Update's return value is not used, so this path answers with the initial 0.
                    _requestPurchaseService.Update(requestPurchase, userName);
                }
                return Ok(result);


            }
            catch (UnauthorizedCompanyException)
            {
                throw new ProblemDetailsException("Sem autorização", HttpStatusCode.Unauthorized);
            }
            catch (Exception)
            {

                throw;
            }
        }

        [Authorize]
        [HttpPost]
        [Route("getall")]
        public IActionResult GetAll(DocumentFilterForSearch documentFilterForSearch)
        {
            var userClaims = _userSession.GetUserClaims();
            var userName = userClaims.UserName;
            // The user row is looked up by the session's user name, and a missing row stops the
            // search with message M59.
            User user = _userRepository.GetByCode(userName);
            if (user == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.M59));
            }
            // The code and id come from the looked-up user, overwriting anything the client put in
            // these filter fields.
            documentFilterForSearch.UserCode = user.USER_CODE;
            documentFilterForSearch.UserId = user.USERID;
            var requests = _requestPurchaseService.All(documentFilterForSearch);
            return Ok(requests);
        }

        [Authorize]
        [HttpPost]
        [Route("getAllRequesterName")]
        public IActionResult GetAllRequesterName(DocumentFilterForSearch documentFilterForSearch)
        {
            var userClaims = _userSession.GetUserClaims();
            var userName = userClaims.UserName;
            User user = _userRepository.GetByCode(userName);
            if (user == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.M59));
            }
            documentFilterForSearch.UserCode = user.USER_CODE;
            documentFilterForSearch.UserId = user.USERID;
            // This runs the same search as GetAll and returns only the distinct RequesterName
            // values from its List.
            var requests = _requestPurchaseService.All(documentFilterForSearch).List.Select(user => user.RequesterName).Distinct().ToList();
            return Ok(requests);
        }

        [HttpGet]
        [Authorize]
        [Route("pending/{skip}")]
        public IActionResult GetAllPending(int skip, int objType)
        {
            var userClaims = _userSession.GetUserClaims();
            var userId = userClaims.UserId;
            var userName = userClaims.UserName;
            // If either the user or its settings is missing, a default UserSettings is used, so
            // the query still runs with default MaxRecordsPerSearch and UserCode values.
            var userSettings = _userRepository.GetByCode(userName)?.UserSettings;
            if (userSettings == null)
            {
                userSettings = new UserSettings();
            }
            // skip comes from the route and objType from the query string, while the record cap
            // and user code come from the settings.
            var request = _requestPurchaseService.AllPending(userId, skip, userSettings.MaxRecordsPerSearch, userSettings.UserCode, objType);
            return Ok(request);
        }


        [HttpPost]
        [Authorize]
        [Route("ByKey")]
        public IActionResult GetByKey(DocumentPurchase documentPurchase)
        {
            // Only DocEntry, IsDraft and ObjType are read from the posted body, and ObjType is
            // converted with the To<int> extension before the lookup.
            var requests = _requestPurchaseService.GetByKey(documentPurchase.DocEntry, documentPurchase.IsDraft, documentPurchase.ObjType.To<int>());
            return Ok(requests);
        }

        [HttpGet]
        [Authorize]
        [Route("next/{id}")]
        public IActionResult Next(int id, int objType)
        {
            // The objType comes from the query string, and a null result from the repository
            // becomes an exception with message M20.
            var requests = _requestPurchaseRepository.Next(id, objType);
            if (requests == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.M20));
            }

            return Ok(requests);
        }

        [HttpGet]
        [Authorize]
        [Route("previus/{id}")]
        public IActionResult Previus(int id, int objType)
        {
            // This mirrors Next, but a null result raises message M21.
            var requests = _requestPurchaseRepository.Previus(id, objType);
            if (requests == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.M21));
            }

            return Ok(requests);
        }

        [HttpGet]
        [Authorize]
        [Route("first")]
        public IActionResult First(int objType)
        {
            // First and Last both report an empty result with the same message, M19.
            var requests = _requestPurchaseRepository.First(objType);
            if (requests == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.M19));
            }

            return Ok(requests);
        }

        [HttpGet]
        [Authorize]
        [Route("last")]
        public IActionResult Last(int objType)
        {
            var requests = _requestPurchaseRepository.Last(objType);
            if (requests == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.M19));
            }

            return Ok(requests);
        }

        [HttpGet]
        [Authorize]
        [Route("autorized/{draftId}")]
        public IActionResult Autorized(int draftId)
        {
            // The object type is fixed to ObjectType.Pedido here and is not taken from the caller.
            var isAutorized = _requestPurchaseRepository.IsAutorized(draftId, ObjectType.Pedido);
            return Ok(isAutorized);
        }

        [HttpPut]
        [Authorize]
        [Route("autorize/{draftId}")]
        public IActionResult Autorize(int draftId)
        {
            // The repository turns the draft into a document, and the action answers true once
            // that call returns without an exception.
            _requestPurchaseRepository.SaveDraftToDocument(draftId);
            return Ok(true);
        }

        #region Post
        [HttpPost]
        [Route("filterAll")]
        [Authorize]
        public IActionResult FilterAll(DocumentPurchaseFilter documentPurchaseFilter)
        {
            var userClaims = _userSession.GetUserClaims();
            var userName = userClaims.UserName;
            User user = _userRepository.GetByCode(userName);
            if (user == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.M59));
            }
            // The user values are stamped the same way as in GetAll, applied here to the
            // DocumentPurchaseFilter before AllByFilters runs.
            documentPurchaseFilter.UserCode = user.USER_CODE;
            documentPurchaseFilter.UserId = user.USERID;
            var documentList = _requestPurchaseService.AllByFilters(documentPurchaseFilter);
            return Ok(documentList);
        }

        [HttpGet]
        [Route("approvalStatusResume/{docEntry}")]

        public IActionResult GetApprovalStatusResume(int docEntry)
        {
            var approvalSatusResumes = _requestPurchaseRepository.GetApprovalStatusResume(docEntry);
            return Ok(approvalSatusResumes);
        }

        [HttpGet]
        [Route("download/{docEntry}/{objType}/{archiveId}/{fileName}")]
        public IActionResult DownloadAnexo(int docEntry, int objType, int archiveId, string fileName)
        {
            // The archive is found by archiveId and fileName, and its disk path is built from
            // directory, name and type in the same way as in UpdateRequestPurchase.
            var archiveInDB = _requestPurchaseRepository.GetByIdArchive(archiveId, fileName) ?? new Archive();
            var archiveFileNameToSearch = archiveInDB.FileName + "." + archiveInDB.FileType;
            var filePathSearchAttach = Path.Combine(archiveInDB.DirectoryName, archiveFileNameToSearch);
            // A file missing from disk fails the request with an exception rather than a 404
            // result.
            if (!System.IO.File.Exists(filePathSearchAttach))
            {
                throw new Exception("Arquivo não encontrado");
            }
            byte[] fileBytes = System.IO.File.ReadAllBytes(filePathSearchAttach);
            // The whole file is read into memory and sent with the generic binary content type and
            // no download file name.
            return File(fileBytes, "application/octet-stream");
        }
        #endregion

        #region Cancel Pedidos de Compra

        [HttpPost]
        [Authorize]
        [Route("cancel")]
        public IActionResult Cancel(DocumentPurchase documentPurchase)
        {
            // Cancellation keys on Id rather than DocEntry, together with IsDraft and ObjType
            // converted to int, and the service's result is returned as it is.
            var cancelResult = _requestPurchaseService.Cancel(documentPurchase.Id, documentPurchase.IsDraft, documentPurchase.ObjType.To<int>());

            return Ok(cancelResult);
        }

        //cancelar pedido de compra rascunho
        [Authorize]
        [HttpPut("CancelPendingOrderPurchase/{draftKey}/{objType}")]
        public NoContentResult CancelPendingOrderPurchase(int draftKey, int objType)
        {
            // The draft is cancelled through the draft document service by key and object type,
            // and success is an empty 204 response.
            _draftDocumentService.CancelDraftDocument(draftKey, objType);
            return NoContent();
        }

        #endregion

        #region Faturas

        [Authorize]
        [HttpGet]
        [Route("GetDownPaymentsFromSuppliers/{cardCode}")]
        public IActionResult GetMeasurementDownPaymentsFromSuppliers(string cardCode)
        {
            // Down payments are queried using the supplier card code taken straight from the
            // route.
            var downPayments = _requestPurchaseRepository.GetByDownPaymentsFromSuppliersByCardCode(cardCode);
            return Ok(downPayments);
        }
        #endregion
    }
}
