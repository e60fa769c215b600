/*
 * Unit tests for ContractAdditiveService, where each test builds the service over a mocked
 * IContractAdditiveRepository and checks one behaviour. The behaviours are lookups that hand back
 * repository results unchanged, a validation that throws when the repository reports a pending
 * multiple-adjustment or partner-change additive and stays silent otherwise, and numbering of a
 * newly added additive. The helper is created once for the whole fixture, while the mock is
 * rebuilt before every test so setups and callbacks never carry over between tests.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Additivies.Exceptions;
using ContractOne.Domain.Enums;
using ContractOne.Tests.Domain.Additivies.Helpers;
using Moq;
using NUnit.Framework;
using ContractAdditiveTypeEnum = ContractOne.Domain.Additivies.ContractAdditiveTypeEnum;

namespace ContractOne.Tests.Domain.Additivies;

[TestFixture]
public class ContractAdditiveServiceTests
{
    /// <summary>
    /// Created once in the constructor and shared by all tests; here it only supplies an additive
    /// in a given contract status.
    /// </summary>
    private AdditiveTestHelper _helper;
    private Mock<IContractAdditiveRepository> _contractAdditiveRepositoryMock;

    public ContractAdditiveServiceTests()
    {
        _helper = new AdditiveTestHelper();
    }

    [SetUp]
    public void Setup()
    {
        // NUnit runs this before each test, so every test starts with a loose mock whose unset
        // calls return default values (null, false, empty).
        _contractAdditiveRepositoryMock = new Mock<IContractAdditiveRepository>();
    }

    [Test]
    public void Get_DeveRetornarOAditivo_QuandoOAditivoForEncontrado()
    {
        var aditivo = _helper.CriaAditivo(ContractStatusEnum.Active);

        _contractAdditiveRepositoryMock.Setup(c => c.Get(55))
            .Returns(aditivo);

        var service = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        var result = service.Get(55);

        // Is.SameAs checks reference identity, so the service must return the repository's own
        // object rather than a copy or mapped instance.
        Assert.That(result, Is.SameAs(aditivo));
    }

    [Test]
    public void Get_DeveRetornarNulo_QuandoOAditivoNaoForEncontrado()
    {
        // It.IsAny lets the call with 999 hit this setup; the explicit cast is needed because
        // Returns(null) alone is ambiguous between Moq overloads.
        _contractAdditiveRepositoryMock.Setup(c => c.Get(It.IsAny<int>()))
            .Returns((ContractAdditive)null);

        var service = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        var result = service.Get(999);

        Assert.That(result, Is.Null);
    }

    [Test]
    public void ExistAdditivePendingBy_DeveRetornarVerdadeiro_QuandoORepositorioEncontrarAditivoPendenteDosTiposInformados()
    {
        var tipos = new List<ContractAdditiveTypeEnum> { ContractAdditiveTypeEnum.MultipleAdjustments };

        // Moq matches these arguments with Equals, which for a List is reference equality, so the
        // setup only fires if the service forwards the very list it was given along with 10 and 0.
        _contractAdditiveRepositoryMock.Setup(c => c.ExistAdditivePendingBy(tipos, 10, 0))
            .Returns(true);

        var service = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        var result = service.ExistAdditivePendingBy(tipos, 10, 0);

        Assert.That(result, Is.True);
    }

    [Test]
    public void ExistAdditivePendingBy_DeveRetornarFalso_QuandoORepositorioNaoEncontrarAditivoPendenteDosTiposInformados()
    {
        var tipos = new List<ContractAdditiveTypeEnum> { ContractAdditiveTypeEnum.BusinessPartnerChange };

        _contractAdditiveRepositoryMock.Setup(c => c.ExistAdditivePendingBy(It.IsAny<List<ContractAdditiveTypeEnum>>(), It.IsAny<int>(), It.IsAny<int>()))
            .Returns(false);

        var service = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        var result = service.ExistAdditivePendingBy(tipos, 10, 0);

        Assert.That(result, Is.False);
    }

    [Test]
    public void ValidAdditiveMultipleAdjustmentOrPartnerChange_DeveGerarErro_QuandoExistirAditivoPendenteDeMultiplosAjustesOuTrocaDeParceiro()
    {
        _contractAdditiveRepositoryMock.Setup(c => c.ExistAdditivePendingBy(It.IsAny<List<ContractAdditiveTypeEnum>>(), It.IsAny<int>(), It.IsAny<int>()))
            .Returns(true);

        var sut = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        // The any-argument setup means this test checks only the throw, not which types or ids are
        // queried; the callback test below covers that.
        Assert.Throws<ExistAdditivePendingOrInCorrectionToAdjustOrPartnerUpdateException>(() =>
            sut.ValidAdditiveMultipleAdjustmentOrPartnerChange(10));
    }

    [Test]
    public void ValidAdditiveMultipleAdjustmentOrPartnerChange_NaoDeveGerarErro_QuandoNaoExistirAditivoPendente()
    {
        _contractAdditiveRepositoryMock.Setup(c => c.ExistAdditivePendingBy(It.IsAny<List<ContractAdditiveTypeEnum>>(), It.IsAny<int>(), It.IsAny<int>()))
            .Returns(false);

        var sut = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        Assert.DoesNotThrow(() => sut.ValidAdditiveMultipleAdjustmentOrPartnerChange(10));
    }

    [Test]
    public void ValidAdditiveMultipleAdjustmentOrPartnerChange_DeveConsultarOsTiposMultiplosAjustesETrocaDeParceiroComAditivoZerado_QuandoForChamado()
    {
        List<ContractAdditiveTypeEnum> tiposConsultados = null;
        // The sentinel -1 makes the later Is.Zero assertion fail if the callback never ran, just
        // as the null list would.
        int aditivoConsultado = -1;

        _contractAdditiveRepositoryMock.Setup(c => c.ExistAdditivePendingBy(It.IsAny<List<ContractAdditiveTypeEnum>>(), It.IsAny<int>(), It.IsAny<int>()))
            .Callback<List<ContractAdditiveTypeEnum>, int, int>((tipos, contratoId, aditivoId) =>
            {
                tiposConsultados = tipos;
                aditivoConsultado = aditivoId;
            })
            .Returns(false);

        var sut = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        sut.ValidAdditiveMultipleAdjustmentOrPartnerChange(10);

        Assert.Multiple(() =>
        {
            // EquivalentTo ignores order but requires exactly these two types, so adding or
            // dropping a type breaks the test.
            Assert.That(tiposConsultados, Is.EquivalentTo(new[]
            {
                ContractAdditiveTypeEnum.MultipleAdjustments,
                ContractAdditiveTypeEnum.BusinessPartnerChange
            }));

            // The validation must query with an additive id of 0, not the contract id 10 it was
            // called with.
            Assert.That(aditivoConsultado, Is.Zero);
        });
    }

    [Test]
    public void ContractAdditiveAdd_DeveNumerarASequenciaComUm_QuandoOContratoNaoPossuirAditivos()
    {
        var aditivo = new ContractAdditive { ContractId = 10 };

        _contractAdditiveRepositoryMock.Setup(c => c.GetByContractId(10))
            .Returns(new List<ContractAdditive>());

        var sut = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        sut.ContractAdditiveAdd(aditivo);

        // With an empty list the count of existing additives is 0, so the new one gets 0 + 1 = 1.
        Assert.That(aditivo.SequenceNumber, Is.EqualTo(1));
    }

    [Test]
    public void ContractAdditiveAdd_DeveNumerarASequenciaComOProximoNumero_QuandoOContratoJaPossuirAditivos()
    {
        var aditivo = new ContractAdditive { ContractId = 10 };

        _contractAdditiveRepositoryMock.Setup(c => c.GetByContractId(10))
            .Returns(new List<ContractAdditive> { new ContractAdditive(), new ContractAdditive() });

        var sut = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        sut.ContractAdditiveAdd(aditivo);

        // The two existing additives keep their unset SequenceNumber, so the expected 3 can only
        // come from counting them (2 + 1), not from their stored numbers.
        Assert.That(aditivo.SequenceNumber, Is.EqualTo(3));
    }

    [Test]
    public void ExistAdditivePending_DeveRetornarVerdadeiro_QuandoORepositorioEncontrarAditivoPendente()
    {
        // Matches only contract id 10, so the service must pass the id through unchanged.
        _contractAdditiveRepositoryMock.Setup(c => c.ExistAdditivePending(10))
            .Returns(true);

        var service = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        var result = service.ExistAdditivePending(10);

        Assert.That(result, Is.True);
    }

    [Test]
    public void ExistAdditivePending_DeveRetornarFalso_QuandoORepositorioNaoEncontrarAditivoPendente()
    {
        // The false result mirrors the loose mock's default for bool, so this case relies on the
        // service returning what the repository gives.
        _contractAdditiveRepositoryMock.Setup(c => c.ExistAdditivePending(It.IsAny<int>()))
            .Returns(false);

        var service = new ContractAdditiveService(_contractAdditiveRepositoryMock.Object);

        var result = service.ExistAdditivePending(10);

        Assert.That(result, Is.False);
    }
}
