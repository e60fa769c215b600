/*
 * Tests for the installment service, run against a mocked repository, and for the expression that
 * selects an open installment by id. In the first fixture each test gets a new mock from Setup,
 * arranges what the repository returns and builds the service through CriaSut. It then checks the
 * returned value, using identity where the service should pass the repository's object straight
 * through, or checks which repository calls were made. These tests set the rules that a null
 * lookup or a DateTime.MinValue billing date becomes a not-found exception. They also set how
 * GetByIds removes duplicate ids, splits large requests into batches and reports ids that were not
 * found.
 */
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions;
using InstallmentDoesNotFoundException = ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentDoesNotFoundException;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Installments;

[TestFixture]
public class InstallmentServiceTests
{
    /// <summary>
    /// Set again before every test, so setups and recorded calls from one test never carry into the
    /// next.
    /// </summary>
    private Mock<IInstallmentRepository> _installmentRepositoryMock;

    [SetUp]
    public void Setup()
    {
        _installmentRepositoryMock = new Mock<IInstallmentRepository>();
    }

    /// <summary>
    /// Must run after the mock is arranged only in the sense that Setup has created it; Moq setups
    /// added later still apply to the same mock object.
    /// </summary>
    private InstallmentService CriaSut() => new InstallmentService(_installmentRepositoryMock.Object);

    /// <summary>
    /// Only Id is set; other properties keep their defaults, which is all the service tests need.
    /// </summary>
    private static Installment CriaParcela(int id) => new Installment { Id = id };

    #region Get

    [Test]
    public void Get_DeveRetornarParcela_QuandoRepositorioEncontrarRegistro()
    {
        var parcela = CriaParcela(4);
        _installmentRepositoryMock.Setup(r => r.Get(4)).Returns(parcela);
        var sut = CriaSut();

        var resultado = sut.Get(4);

        Assert.That(resultado, Is.SameAs(parcela));
    }

    [Test]
    public void Get_DeveLancarExcecao_QuandoRepositorioNaoEncontrarRegistro()
    {
        // A null result for any id must turn into an exception whose message includes the
        // requested id, 31 here.
        _installmentRepositoryMock.Setup(r => r.Get(It.IsAny<int>())).Returns((Installment)null);
        var sut = CriaSut();

        var ex = Assert.Throws<InstallmentDoesNotFoundException>(() => sut.Get(31));

        Assert.That(ex.Message, Does.Contain("31"));
    }

    #endregion

    #region GetDateBillingFromInstallment

    [Test]
    public void GetDateBillingFromInstallment_DeveRetornarData_QuandoRepositorioRetornarDataValida()
    {
        var data = new DateTime(2026, 3, 15);
        _installmentRepositoryMock.Setup(r => r.GetDateBilling(1)).Returns(data);
        var sut = CriaSut();

        var resultado = sut.GetDateBillingFromInstallment(1);

        Assert.That(resultado, Is.EqualTo(data));
    }

    [Test]
    public void GetDateBillingFromInstallment_DeveLancarExcecao_QuandoRepositorioRetornarDataMinima()
    {
        // DateTime.MinValue stands for a missing billing date, and the service must report it with
        // the same not-found exception as a missing installment.
        _installmentRepositoryMock.Setup(r => r.GetDateBilling(It.IsAny<int>())).Returns(DateTime.MinValue);
        var sut = CriaSut();

        Assert.Throws<InstallmentDoesNotFoundException>(() => sut.GetDateBillingFromInstallment(1));
    }

    #endregion

    #region GetByIds

    [Test]
    public void GetByIds_DeveRetornarParcelas_QuandoTodosOsIdsForemEncontrados()
    {
        var ids = new List<int> { 1, 2 };
        _installmentRepositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
            .Returns(new List<Installment> { CriaParcela(1), CriaParcela(2) });
        var sut = CriaSut();

        var resultado = sut.GetByIds(ids);

        Assert.That(resultado.Select(i => i.Id), Is.EquivalentTo(ids));
    }

    [Test]
    public void GetByIds_DeveDesconsiderarIdsDuplicados_QuandoHouverRepeticaoNaEntrada()
    {
        var idsConsultados = new List<int>();
        // The callback records every id sent to the repository in every call, so the assertion
        // below shows what was actually queried.
        _installmentRepositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
            .Callback<IEnumerable<int>>(lista => idsConsultados.AddRange(lista))
            .Returns(new List<Installment> { CriaParcela(1), CriaParcela(2) });
        var sut = CriaSut();

        // Input {1, 2, 1} must reach the repository as {1, 2}: duplicates are removed and
        // first-occurrence order is kept.
        sut.GetByIds(new List<int> { 1, 2, 1 });

        Assert.That(idsConsultados, Is.EqualTo(new List<int> { 1, 2 }));
    }

    [Test]
    public void GetByIds_DeveConsultarRepositorioEmLotes_QuandoQuantidadeDeIdsUltrapassarOLimite()
    {
        // 2001 ids must need exactly two repository calls, so the batch limit lies between 1001
        // and 2000 ids.
        var ids = Enumerable.Range(1, 2001).ToList();
        _installmentRepositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
            .Returns<IEnumerable<int>>(lote => lote.Select(id => CriaParcela(id)).ToList());
        var sut = CriaSut();

        var resultado = sut.GetByIds(ids);

        Assert.Multiple(() =>
        {
            _installmentRepositoryMock.Verify(
                r => r.GetByIds(It.IsAny<IEnumerable<int>>()),
                Times.Exactly(2));
            Assert.That(resultado, Has.Count.EqualTo(2001));
        });
    }

    [Test]
    public void GetByIds_DeveLancarExcecao_QuandoAlgumaParcelaNaoForRetornada()
    {
        // Only id 1 comes back for a request of {1, 2}, so id 2 is missing and must be named in
        // the exception message.
        _installmentRepositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
            .Returns(new List<Installment> { CriaParcela(1) });
        var sut = CriaSut();

        var ex = Assert.Throws<InstallmentsNotFoundException>(() => sut.GetByIds(new List<int> { 1, 2 }));

        Assert.That(ex.Message, Does.Contain("2"));
    }

    #endregion

    #region GetInstalmentsByMeasurement

    [Test]
    public void GetInstalmentsByMeasurement_DeveDelegarParaRepositorio_QuandoMedicaoForInformada()
    {
        var parcelas = new List<Installment> { CriaParcela(1) };
        _installmentRepositoryMock.Setup(r => r.GetInstalmentsByMeasurement(9)).Returns(parcelas);
        var sut = CriaSut();

        var resultado = sut.GetInstalmentsByMeasurement(9);

        Assert.That(resultado, Is.SameAs(parcelas));
    }

    #endregion

    #region GetInstallmentsByMeasurementIds

    [Test]
    public void GetInstallmentsByMeasurementIds_DeveDelegarParaRepositorio_QuandoMedicoesForemInformadas()
    {
        var ids = new List<int> { 1, 2 };
        var parcelas = new List<Installment> { CriaParcela(1) };
        // The setup matches the same list instance, so the service must pass the caller's list on
        // rather than a copy, or the mock returns nothing.
        _installmentRepositoryMock.Setup(r => r.GetInstallmentsByMeasurementIds(ids)).Returns(parcelas);
        var sut = CriaSut();

        var resultado = sut.GetInstallmentsByMeasurementIds(ids);

        Assert.That(resultado, Is.SameAs(parcelas));
    }

    #endregion

    #region GetInstalmentsByContractLine

    [Test]
    public void GetInstalmentsByContractLine_DeveDelegarParaRepositorio_QuandoLinhaDoContratoForInformada()
    {
        var parcelas = new List<Installment> { CriaParcela(1) };
        _installmentRepositoryMock.Setup(r => r.GetInstalmentsByContractLine(7)).Returns(parcelas);
        var sut = CriaSut();

        var resultado = sut.GetInstalmentsByContractLine(7);

        Assert.That(resultado, Is.SameAs(parcelas));
    }

    #endregion

    #region Add

    [Test]
    public void Add_DeveDelegarParaRepositorio_QuandoParcelaForInformada()
    {
        var parcela = CriaParcela(1);
        var sut = CriaSut();

        sut.Add(parcela);

        // Add has no setup; the loose mock records the call, and the test requires exactly one
        // call carrying this same installment.
        _installmentRepositoryMock.Verify(r => r.Add(parcela), Times.Once);
    }

    #endregion

    #region Update

    [Test]
    public void Update_DeveDelegarParaRepositorio_QuandoParcelaForInformada()
    {
        var parcela = CriaParcela(1);
        var sut = CriaSut();

        sut.Update(parcela);

        _installmentRepositoryMock.Verify(r => r.Update(parcela), Times.Once);
    }

    #endregion
}

/// <summary>
/// The filter is an expression, so these tests compile it into a delegate to check it against
/// in-memory objects.
/// </summary>
[TestFixture]
public class InstallmentsResultFilterTests
{
    [Test]
    public void GetOpenInstallmentByKey_DeveRetornarVerdadeiro_QuandoIdForIgualEParcelaEstiverAberta()
    {
        // Both conditions must hold: the id matches and the status is Open.
        var parcela = new Installment { Id = 7, InstallmentStatusEnum = InstallmentStatusEnum.Open };
        var filtro = InstallmentsResultFilter.GetOpenInstallmentByKey(7).Compile();

        Assert.That(filtro(parcela), Is.True);
    }

    [Test]
    public void GetOpenInstallmentByKey_DeveRetornarFalso_QuandoParcelaNaoEstiverAberta()
    {
        // A matching id with Closed status must be rejected.
        var parcela = new Installment { Id = 7, InstallmentStatusEnum = InstallmentStatusEnum.Closed };
        var filtro = InstallmentsResultFilter.GetOpenInstallmentByKey(7).Compile();

        Assert.That(filtro(parcela), Is.False);
    }

    [Test]
    public void GetOpenInstallmentByKey_DeveRetornarFalso_QuandoIdForDiferente()
    {
        // Open status with a different id, 7 against 8, must be rejected.
        var parcela = new Installment { Id = 7, InstallmentStatusEnum = InstallmentStatusEnum.Open };
        var filtro = InstallmentsResultFilter.GetOpenInstallmentByKey(8).Compile();

        Assert.That(filtro(parcela), Is.False);
    }
}
