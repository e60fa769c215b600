/*
 * Builds cost-center dimension views for the client by wrapping each dimension from the dimension
 * repository in a web Dimension model together with a list of center costs. Most actions differ
 * only in which dimensions they load (first, all, active, one code) and which center costs they
 * pair with them: all of them, those of the signed-in user, those matching a name filter, or a
 * project budget's rubricas. GetAll and GetAllActive check the settings to decide whether center
 * costs are narrowed to the current user. A few actions return repository dimensions without
 * wrapping.
 */
using ContractOne.Domain.BusinessOne.CenterCosts.Dimensions;
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.CenterCostUsers;
using ContractOne.Domain.Services.IRubricaService;
using ContractOne.Common.Verifications;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Web.Controllers.BusinessOne.CenterCosts
{
    [ApiController]
    [Route("api/dimension")]
    public class DimensionController : ControllerBase
    {
        private readonly IDimensionRepository _dimensionRepository;
        private readonly ICenterCostsCodeRepository _centerCostsCodeRepository;
        private IRubricaService _rubricaService;
        private ISettingRepository _settingsRepository;
        private ICenterCostUserService _centerCostUserService;
        /// <summary>
        /// Supplies the caller's user name, which is used when the blocking setting limits center
        /// costs per user.
        /// </summary>
        private UserSession _userSession;

        public DimensionController(IDimensionRepository dimensionRepository, ICenterCostsCodeRepository centerCostsRepository, IRubricaService rubricaService, ISettingRepository settingRepository, ICenterCostUserService centerCostUserService, UserSession userSession)
        {
            _dimensionRepository = dimensionRepository;
            _centerCostsCodeRepository = centerCostsRepository;
            _rubricaService = rubricaService;
            _settingsRepository = settingRepository;
            _centerCostUserService = centerCostUserService;
            _userSession = userSession;
        }

        [Route("First")]
        [HttpGet]
        public IActionResult GetFirst()
        {
            var firstDimension = _dimensionRepository.GetFirst();
            var centerCosts = _centerCostsCodeRepository.All();
            var dimensionList = new List<Dimension>();
            // Every wrapped dimension receives the same full center-cost list.
            firstDimension.ForEach(dim => dimensionList.Add(new ContractOne.Web.Models.Dimension(dim, centerCosts)));

            return Ok(dimensionList);
        }

        [HttpGet]
        public IActionResult GetAll()
        {
            var claims = _userSession.GetUserClaims();
            var stting = _settingsRepository.GetSetting();

            string userName = claims.UserName;

            // When Verify.IsBool accepts UseBlockingCenterCost, center costs come only from those
            // linked to the user's code; otherwise every center cost is used. Both branches then
            // build and sort the list the same way.
            if(Verify.IsBool(stting.UseBlockingCenterCost))
            {
                var dimensions = _dimensionRepository.All();
                var centerCosts = _centerCostsCodeRepository.GetAllByUserCode(userName);
                var dimensionList = new List<Dimension>();
                dimensions.ForEach(dim => dimensionList.Add(new ContractOne.Web.Models.Dimension(dim, centerCosts)));

                // OrderBy is deferred, so the sort runs when the response is serialized, and the
                // output is ascending by DimCode.
                var dimensionOrdenation = dimensionList.OrderBy(c => c.DimCode);

                return Ok(dimensionOrdenation);
            }
            else
            {
                var dimensions = _dimensionRepository.All();
                var centerCosts = _centerCostsCodeRepository.All();
                var dimensionList = new List<Dimension>();
                dimensions.ForEach(dim => dimensionList.Add(new ContractOne.Web.Models.Dimension(dim, centerCosts)));

                var dimensionOrdenation = dimensionList.OrderBy(c => c.DimCode);

                return Ok(dimensionOrdenation);
            }
        }

        [HttpGet]
        [Route("All/Active")]
        public IActionResult GetAllActive()
        {
            var claims = _userSession.GetUserClaims();
            var stting = _settingsRepository.GetSetting();

            string userName = claims.UserName;

            // Same choice as in GetAll, but only dimensions the repository reports as active are
            // wrapped.
            if(Verify.IsBool(stting.UseBlockingCenterCost))
            {
                var dimensions = _dimensionRepository.GetActives(true);
                var centerCosts = _centerCostsCodeRepository.GetAllByUserCode(userName);
                var dimensionList = new List<Dimension>();
                dimensions.ForEach(dim => dimensionList.Add(new ContractOne.Web.Models.Dimension(dim, centerCosts)));

                var dimensionOrdenation = dimensionList.OrderBy(c => c.DimCode);

                return Ok(dimensionOrdenation);               
            }
            else
            {
                var dimensions = _dimensionRepository.GetActives(true);
                var centerCosts = _centerCostsCodeRepository.All();
                var dimensionList = new List<Dimension>();
                dimensions.ForEach(dim => dimensionList.Add(new ContractOne.Web.Models.Dimension(dim, centerCosts)));

                var dimensionOrdenation = dimensionList.OrderBy(c => c.DimCode);

                return Ok(dimensionOrdenation);
            }
        }

        [HttpGet]
        [Route("All/ActiveFilter/{dimCode}/{filter}")]
        public IActionResult ActiveFilter(int dimCode, string filter)
        {
            var claims = _userSession.GetUserClaims();

            string userName = claims.UserName;

            var activeDimensions = _dimensionRepository.GetActives(true);

            // This is null when no active dimension has this code, and that null is passed to the
            // model constructor.
            var dimension = activeDimensions.FirstOrDefault(x=> x.DimCode == dimCode);

            // Center costs here come from the name filter alone, without the blocking setting or
            // the user code.
            var centerCosts = _centerCostsCodeRepository.GetAllByFilterOcrName(filter);

            var dimensionList = new ContractOne.Web.Models.Dimension(dimension, centerCosts);

            return Ok(dimensionList);
        }

        [HttpGet]
        [Route("actives")]
        public IActionResult GetActives()
        {
            // Returns the repository's dimensions as they are, without center costs or ordering.
            var dimensions = _dimensionRepository.GetActives(active: true);

            return Ok(dimensions);
        }

        [HttpGet]
        [Route("byProjectBudGet/{prjCode}")]
        public IActionResult ByProjectBudGet(string prjCode)
        {
            var dimensions = _dimensionRepository.All();

            var centerCosts = _centerCostsCodeRepository.All();

            var rubricas = _rubricaService.GetRubricaByProjctBudget(prjCode);

            // Rubricas replace the center costs of the dimension they belong to. For example, with
            // center costs in dimensions 1, 2 and 3 and rubricas whose first entry is in dimension
            // 2, every dimension-2 center cost is removed and the rubricas are appended, so
            // dimension 2 shows the project's rubricas. Only the first rubrica's DimCode decides
            // what is removed.
            if (rubricas.Any())
            {
                var rubricaDimension = rubricas.First().DimCode;

                centerCosts.RemoveAll(x => x.DimCode == rubricaDimension);

                centerCosts.AddRange(rubricas);

            }

            var dimensionList = new List<Dimension>();

            dimensions.ForEach(x => 
                dimensionList.Add(new ContractOne.Web.Models.Dimension(x, centerCosts))
                );

            // Unlike GetAll, this list is not ordered by DimCode.
            return Ok(dimensionList);
        }

        [HttpGet("GetAllDimensionsExists")]
        public OkObjectResult GetAllDimensionsExists()
        {
            // Plain dimensions from the repository, with no center costs attached.
            var dimensions = _dimensionRepository.All();
            return Ok(dimensions);
        }

        [HttpGet("GetByCode/{dimCode}")]
        public OkObjectResult GetByCode( short dimCode ) 
        {
            // When no dimension has the code, FirstOrDefault gives null, and ASP.NET Core sends
            // Ok(null) as 204 No Content under the default formatters.
            var consultant = _dimensionRepository.GetByCode(dimCode).FirstOrDefault();

            return Ok(consultant);
        }
    }
}
