/*
 * Exposes installments over HTTP: one GET reads installments of measurement lines through a filter
 * bound from the query string, and another lists installments of one contract through the
 * contracts installment service. Two POST actions turn request IDs into document DTOs and hand
 * them to the release and billing services. Release reads installments from the concrete
 * repository, while billing reads measurement apportionments instead. Both POST actions catch any
 * exception and turn it into a 400 carrying only its message.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Infra.Contracts.ContractLines.Installments;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace IxreNia.Web.Controllers.Installments
{
    /// <summary>
    /// The class-level [Authorize] puts every action in this controller behind authentication.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class InstallmentController : ControllerBase
    {                
        // the concrete repository: the filter of instalments of measurement lines is 015's, not the domain interface's
        private readonly InstallmentRepository _repository;
        private readonly IReleaseInstallmentService _releaseInstallmentService;
        private readonly IBillingInstallmentService _billingInstallmentService;
        private readonly UserSession _userSession;
        private readonly IMeasurementApportionmentRepository _measurementApportionmentRepository;
        /// <summary>
        /// Qualified with its full namespace so that this field names the Contracts installment
        /// service interface.
        /// </summary>
        private readonly ContractOne.Domain.Services.Contracts.IInstallmentService _iInstallmentService;

        public InstallmentController(InstallmentRepository repository,
            IReleaseInstallmentService releaseInstallmentService,
            IBillingInstallmentService billingInstallmentService,
            UserSession userSession,
            ContractOne.Domain.Services.Contracts.IInstallmentService installmentService,
            IMeasurementApportionmentRepository measurementApportionmentRepository)
        {
            _measurementApportionmentRepository = measurementApportionmentRepository;
            _repository = repository;
            _releaseInstallmentService = releaseInstallmentService;
            _billingInstallmentService = billingInstallmentService;
            _userSession = userSession;
            _iInstallmentService = installmentService;
        }

        [HttpGet]
        public OkObjectResult GetInstallmentsOfMeasurementsLine([FromQuery]InstallmentFilterModel installmentFilterModel)
        {
            // The filter model is bound from query-string keys, and the repository's result is
            // returned unchanged in a 200.
            var installments = _repository.GetInstallmentsOfMeasurementsLine(installmentFilterModel);
            return Ok(installments);
        }

        [HttpPost("release")]
        public async Task<IActionResult> ReleaseInstallment([FromBody] ReleaseInstallmentRequest releaseInstallmentRequest)
        {
            try
            {
                // the instalments are released as the billing screen releases them, as documents of their contracts
                var documents = _repository.GetByIds(releaseInstallmentRequest.InstallmentIds).Select(c => new DocumentToAllowDto
                    { DocumentToAllowId = c.Id, ContractId = c.ContractId, DueDate = c.DueDate, CardCode = c.CardCode });
                // Select is deferred, so the projection into DTOs runs only when AllowBilling
                // enumerates the sequence. Errors raised during that enumeration still fall inside
                // this try.
                var result = await _releaseInstallmentService.AllowBilling(null, documents, false);
                return Ok(result);
            }
            catch (Exception ex)
            {

                // Only the exception message reaches the caller, as a 400 body. The stack trace
                // and inner exceptions are dropped.
                return BadRequest(ex.Message);
            }
        }

        [HttpPost("bill")]
        public async Task<IActionResult> BillInstallment([FromBody] BillInstallmentRequest billInstallmentRequest)
        {
            try
            {
                // the apportionments are billed as the billing screen bills them, as documents of their contracts
                var documents = _measurementApportionmentRepository.GetByIds(billInstallmentRequest.MeasurementApportionmentIds).Select(c => new DocumentToBillDto
                    { Id = c.Id, ContractId = c.ContractId, CardCode = c.CardCode, DueDate = c.DueDate, UsageId = c.UsageId, CompanyId = c.CompanyId });
                // The projection is deferred here as well, so it first runs inside Bill and stays
                // covered by the catch below.
                var result = await _billingInstallmentService.Bill(documents, null);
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
            // The route names open installments, but this action applies no filter itself; the
            // service decides which installments of the contract come back.
            var installments = _iInstallmentService.GetInstallmentsByContractId(contractId);
            return Ok(installments);
        }
    }
}
