/*
 * Serves contract additives at api/ContractAdditives, where the [controller] token resolves to the
 * class name minus Controller. The class has no [Authorize], but every action carries its own.
 * Listing, grouping and page-count queries go straight to IContractAdditiveRepository. The
 * date-conclusion read and add go through IContractAdditiveService, and the add also takes the
 * user name from UserSession. List endpoints take a skip offset, and each has a matching
 * getAllPages endpoint that takes the same filters without skip. Every action returns
 * OkObjectResult, so the status is 200 even when nothing is found.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Services;
using FluentValidation;
using LicenseControlLibWeb;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using LinqToDB;
using ContractOne.Web.Models;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Security;
using ContractOne.Domain.Company;
using static ContractOne.Domain.Common.TypeDescription;
using ContractOne.Domain.Common;
using ContractOne.Domain.BusinessOne.Accounts;
using ContractOne.Domain.BusinessOne.Projects;

namespace ContractOne.Web.Controllers.Contracts.Additives.ContractAdditives
{
    [Route("api/[controller]")]
    [ApiController]

    public class ContractAdditivesController : ControllerBase
    {
        /// <summary>
        /// Handles every query action here; the date-conclusion work goes through the service
        /// instead.
        /// </summary>
        private readonly IContractAdditiveRepository _repositoryAdditive;
        private readonly Domain.Services.Contracts.IContractAdditiveService _contractAdditiveService;
        /// <summary>
        /// Supplies the current user's claims, which AddAdditiveDateConclusion needs to record who
        /// made the entry.
        /// </summary>
        private readonly UserSession _userSession;
        public ContractAdditivesController(IContractAdditiveRepository repositoryAdditive, Domain.Services.Contracts.IContractAdditiveService contractAdditiveService, UserSession userSession)
        {
            _repositoryAdditive = repositoryAdditive;
            _contractAdditiveService = contractAdditiveService;
            _userSession = userSession;
        }

        /// <summary>
        /// skip goes to the repository unchanged; the repository decides the page size and how skip
        /// maps to rows.
        /// </summary>
        [HttpGet("getAllWithPagination/{skip}")]
        [Authorize]
        public OkObjectResult GetAllWithPagination(int skip)
        {
            var retorno = _repositoryAdditive.GetAllWithPagination(skip);
            return Ok(retorno);
        }

        [HttpGet("getAllPagesToPaginationByContractId/{contractId}")]
        [Authorize]
        public OkObjectResult GetAllPagesToPaginationByContractId(int contractId)
        {
            // This and the other getAllPages actions take the same filters as their list
            // counterparts but no skip, so a client can size its pager before it fetches pages.
            var retorno = _repositoryAdditive.GetAllPagesToPaginationByContractId(contractId);
            return Ok(retorno);
        }

        [HttpGet("getAllPagesToPagination")]
        [Authorize]
        public OkObjectResult GetAllPagesToPagination()
        {
            var retorno = _repositoryAdditive.GetAllPagesToPagination();
            return Ok(retorno);
        }

        [HttpGet("getByContract/{contractId}")]
        [Authorize]
        public OkObjectResult GetAdditiveByContract(int contractId)
        {
            var retorno = _repositoryAdditive.GetAdditiveByContract(contractId);
            return Ok(retorno);
        }

        /// <summary>
        /// The grouping actions return the repository's aggregates, either over all additives or,
        /// in the contract variants, over one contract's additives.
        /// </summary>
        [HttpGet("getAllTypeGrouping")]
        [Authorize]
        public OkObjectResult GetAllAdditiveTypeGrouping()
        {
            var retorno = _repositoryAdditive.GetAllAdditiveTypeGrouping();
            return Ok(retorno);
        }

        [HttpGet("getAdditivesByTypeOriginContractIdGrouping/{contractId}")]
        [Authorize]
        public OkObjectResult GetAdditivesTypeOriginContractIdGrouping(int contractId)
        {
            var retorno = _repositoryAdditive.GetAdditivesTypeOriginContractIdGrouping(contractId);
            return Ok(retorno);
        }

        [HttpGet("getAllStatusGrouping")]
        [Authorize]
        public OkObjectResult GetAllAdditiveStatusGrouping()
        {
            var retorno = _repositoryAdditive.GetAllAdditiveStatusGrouping();
            return Ok(retorno);
        }

        [HttpGet("getAdditivesOriginContractByStatusGrouping/{contractId}")]
        [Authorize]
        public OkObjectResult GetAdditivesOriginContractIdStatusGrouping(int contractId)
        {
            var retorno = _repositoryAdditive.GetAdditivesOriginContractIdStatusGrouping(contractId);
            return Ok(retorno);
        }


        /// <summary>
        /// The path order is contractId, then value, then skip, and all three are ints, so a
        /// non-numeric segment fails binding before the repository is called.
        /// </summary>
        [HttpGet("additivesOfContractByIdOrNumber/{contractId}/{value}/{skip}")]
        [Authorize]
        public OkObjectResult AdditivesOfContractByIdOrNumber(int contractId, int value, int skip)
        {
            var retorno = _repositoryAdditive.GetAllAdditivesOfContractByIdOrNumber(contractId, value, skip);
            return Ok(retorno);
        }

        [HttpGet("getAllByIdOrNumber/{value}/{skip}")]
        [Authorize]
        public OkObjectResult GetAllAdditivesByIdOrNumber(int value, int skip)
        {
            var retorno = _repositoryAdditive.GetAllAdditivesByIdOrNumber(value, skip);
            return Ok(retorno);
        }

        [HttpGet("getByContractWithPagination/{contractId}/{skip}")]
        [Authorize]
        public OkObjectResult GetAdditiveByContractWithPagination(int contractId, int skip)
        {
            var retorno = _repositoryAdditive.GetAdditiveByContractWithPagination(contractId, skip);
            return Ok(retorno);
        }

        [HttpGet("getAdditiveServiceOrReadjustment/{contractModificationId}/{placeId}")]
        [Authorize]
        public OkObjectResult GetAdditiveServiceOrReadjustment(int contractModificationId, int placeId)
        {
            var retorno = _repositoryAdditive.GetAdditiveServiceOrReadjustment(contractModificationId, placeId);
            return Ok(retorno);
        }

        [HttpGet("getAdditiveDateConclusion/{contractModificationId}/{placeId}")]
        [Authorize]
        public OkObjectResult GetAdditiveDateConclusion(int contractModificationId, int placeId)
        {
            // FirstOrDefault keeps only the first match for this modification and place, or null
            // when there is none.
            var retorno = _contractAdditiveService.GetByContractModificationIdAndStatus(contractModificationId, placeId).FirstOrDefault() ?? null;
            if (retorno != null)
                return Ok(retorno);

            // Returning null through Ok would give a 204 with no body by default, so an empty list
            // is sent instead and the client receives [] when no conclusion is found.
            return Ok(new List<ContractAdditiveDateConclusion>());
        }

        [HttpPost]
        [Route("addAdditiveDateConclusion")]
        [Authorize]
        public OkObjectResult AddAdditiveDateConclusion(ContractAdditiveDateConclusionAdd contractAdditiveDateConclusionAdd)
        {
            // The claims come from the current request's session, so the stored entry is
            // attributed to the caller's user name.
            UserClaims userClaims = _userSession.GetUserClaims();
            var retorno = _contractAdditiveService.AddAdditiveDateConclusion(contractAdditiveDateConclusionAdd, userClaims.UserName);
            // A null result from the service is swapped for a new, default-valued
            // ContractAdditiveDateConclusion, so the client always receives an object.
            if(retorno == null)
                return Ok(new ContractAdditiveDateConclusion());

            return Ok(retorno);
        }

        [HttpGet("getByType")]
        [Authorize]
        public OkObjectResult GetAdditiveByType([FromQuery] List<int> type, [FromQuery] int skip, [FromQuery] int? contractId)
        {
            var retorno = _repositoryAdditive.GetAdditiveByType(type, skip, contractId);
            return Ok(retorno);
        }

        [HttpGet("getByStatus")]
        [Authorize]
        public OkObjectResult GetAdditiveByStatus([FromQuery] List<int> status, [FromQuery] int skip, [FromQuery] int? contractId)
        {
            var retorno = _repositoryAdditive.GetAdditiveByStatus(status, skip, contractId);
            return Ok(retorno);
        }

        [HttpGet("getAllPagesBySelectedType")]
        [Authorize]
        public OkObjectResult GetAllAdditivesPagesBySelectedType([FromQuery] List<int> type, [FromQuery] int? contractId)
        {
            var retorno = _repositoryAdditive.GetAllAdditivesPagesBySelectedType(type, contractId);
            return Ok(retorno);
        }

        [HttpGet("getAllPagesBySelectedStatus")]
        [Authorize]
        public OkObjectResult GetAllAdditivesPagesBySelectedStatus([FromQuery] List<int> status, [FromQuery] int? contractId)
        {
            var retorno = _repositoryAdditive.GetAllAdditivesPagesBySelectedStatus(status, contractId);
            return Ok(retorno);
        }

        [HttpGet("getAllByTypeAndStatus")]
        [Authorize]
        public OkObjectResult GetAllAdditivesByTypeAndStatus([FromQuery] List<int> type, [FromQuery] List<int> status, [FromQuery] int skip, int? contractId)
        {
            var retorno = _repositoryAdditive.GetAllAdditivesByTypeAndStatus(type, status, skip, contractId);
            return Ok(retorno);
        }
        [HttpGet("getAllPagesBySelectedStatusAndType")]
        [Authorize]
        public OkObjectResult GetAllAdditivesPagesBySelectedStatusAndType([FromQuery] List<int> type, [FromQuery] List<int> status, [FromQuery] int? contractId)
        {
            // This is the page-count counterpart of getAllByTypeAndStatus, with the same type,
            // status and contractId filters.
            var retorno = _repositoryAdditive.GetAllAdditivesPagesBySelectedStatusAndType(type, status, contractId);
            return Ok(retorno);
        }
    }
}
