/*
 * Checks that the purchase-order measurement service raises InsufficientBalanceException when a
 * line total exceeds the remaining line balance. The constructor builds real repositories and
 * services and chains them: the database helper goes into the SBO repository, that repository and
 * the line repository go into the SBO service, the SBO service goes into the user-field service,
 * and the user-field service goes into the contract service. The service under test is then
 * composed from these. Only the balance check is called, with plain numbers, and no setup or mock
 * is involved.
 */
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.Exceptions;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.DI.UserFieldsDoc.Services;
using ContractOne.Infra.Contracts;
using ContractOne.Infra.Helpers;
using ContractOne.Infra.Measurements;
using ContractOne.Infra.Sbo;
using ContractOne.Infra.UserFieldsDoc;


namespace ContractOne.Tests.DI.Measurements;

[TestFixture]
public class CreateMeasurementByPurchaseOrderServiceTests
{
    private ICreateMeasurementByPurchaseOrderService _iCreateMeasurementByPurchaseOrderService;
    private ISboDiService _iSboDiService;
    private ISboDiRepository _sboDiRepository;
    private ILineSboRepository _lineSboRepository;
    private IDataBaseHelperRepository _dataBaseHelperRepository;
    private IContractService _contractService;
    private IContractLineService _contractLineService;
    private IUserFieldDService _userFieldDService;

    public CreateMeasurementByPurchaseOrderServiceTests()
    {
        _dataBaseHelperRepository = new DataBaseHelperRepository();
        _sboDiRepository = new SboDiRepository(_dataBaseHelperRepository);
        _lineSboRepository = new LineSboRepository();

        _iSboDiService = new SboDiService(_sboDiRepository, _lineSboRepository);
        _userFieldDService = new UserFieldDService(new UserFieldDRepository(), _iSboDiService);

        // The contract service gets its own new DataBaseHelperRepository instance, not the one
        // held in _dataBaseHelperRepository and passed to the SBO repository.
        _contractService = new ContractService(new ContractRepository(), new MeasurementRepository(), new DataBaseHelperRepository(), _userFieldDService);

        _iCreateMeasurementByPurchaseOrderService = new CreateMeasurementByPurchaseOrderService(_iSboDiService, _contractService, _contractLineService);
    }

    /// <summary>
    /// In every case lineTotal is larger than lineTotalBalance. For example, 10 against 2 is a wide
    /// gap, and 89584 against 89583 tests a difference of exactly one.
    /// </summary>
    [Test]
    [TestCase(10, 2, 1)]
    [TestCase(100, 25, 2)]
    [TestCase(1254, 20, 3)]
    [TestCase(89584, 89583, 4)]
    public void ValidLineTotalIsGreaterThanLineTotalBalance_DeveRetornarErroQuandoLineTotalForMaiorQueLineTotalBalance(decimal lineTotal, decimal lineTotalBalance, int contractlineId)
    {
        // Act/Assert
        var exception = Assert.Throws<InsufficientBalanceException>(() => _iCreateMeasurementByPurchaseOrderService.ValidLineTotalIsGreaterThanLineTotalBalance(lineTotal, lineTotalBalance, contractlineId));
        // Rather than a literal string, the expected text comes from a fresh exception built with
        // the same contract line id. The test therefore holds as long as the message depends only
        // on that id.
        Assert.That(exception.Message, Is.EqualTo(new InsufficientBalanceException(contractlineId).Message));
    }
}
