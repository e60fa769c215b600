using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace IxreNia.Web.Controllers.Installments
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class InstallmentController : ControllerBase
    {                
        private readonly IInstallmentRepository _repository;
        private readonly IReleaseInstallmentService _releaseInstallmentService;
        private readonly IBillingInstallmentService _billingInstallmentService;
        private readonly UserSession _userSession;
        private readonly ContractOne.Domain.Services.Contracts.IInstallmentService _iInstallmentService;

        public InstallmentController(IInstallmentRepository repository,
            IReleaseInstallmentService releaseInstallmentService,
            IBillingInstallmentService billingInstallmentService,
            UserSession userSession,
            ContractOne.Domain.Services.Contracts.IInstallmentService installmentService)
        {
            _repository = repository;
            _releaseInstallmentService = releaseInstallmentService;
            _billingInstallmentService = billingInstallmentService;
            _userSession = userSession;
            _iInstallmentService = installmentService;
        }

        [HttpGet]
        public OkObjectResult GetInstallmentsOfMeasurementsLine([FromQuery]InstallmentFilterModel installmentFilterModel)
        {
            var installments = _repository.GetInstallmentsOfMeasurementsLine(installmentFilterModel);
            return Ok(installments);
        }

        [HttpPost("release")]
        public IActionResult ReleaseInstallment([FromBody] ReleaseInstallmentRequest releaseInstallmentRequest)
        {
            try
            {
                var currentUser = _userSession.GetUserClaims();
                var result = _releaseInstallmentService.AllowBilling(releaseInstallmentRequest,currentUser.UserName);
                return Ok(result);
            }
            catch (Exception ex)
            {

                return BadRequest(ex.Message);
            }
        }

        [HttpPost("bill")]
        public IActionResult BillInstallment([FromBody] BillInstallmentRequest billInstallmentRequest)
        {
            try
            {
                var currentUser = _userSession.GetUserClaims();
                var result = _billingInstallmentService.BillSimple(billInstallmentRequest, currentUser.UserName);
                return Ok(result);
            }
            catch (Exception ex)
            {

                return BadRequest(ex.Message);
            }
        }

        [HttpGet("openInstallmentsByContractId/{contractId}")]
        public IActionResult GetInstallmentsByContractId(int contractId)
        {
            var installments = _iInstallmentService.GetInstallmentsByContractId(contractId);
            return Ok(installments);
        }
    }
}
