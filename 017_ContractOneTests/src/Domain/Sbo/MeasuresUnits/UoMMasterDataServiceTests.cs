/*
 * Verifies that UoMMasterDataService looks up a unit code through its repository and hands back
 * what the repository finds, and that it throws when the repository returns null. Setup runs
 * before each test and creates a fresh Moq mock of IUoMMasterDataRepository, injecting it into a
 * new service, so setups from one test never carry into another.
 */
using ContractOne.Domain.Sbo.MeasuresUnits;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.MeasuresUnits
{
    [TestFixture]
    public class UoMMasterDataServiceTests
    {
        private Mock<IUoMMasterDataRepository> _uomMasterDataRepositoryMock = null!;
        private UoMMasterDataService _sut = null!;

        [SetUp]
        public void Setup()
        {
            _uomMasterDataRepositoryMock = new Mock<IUoMMasterDataRepository>();
            _sut = new UoMMasterDataService(_uomMasterDataRepositoryMock.Object);
        }

        [Test]
        public void GetUnitMeasureByUomCode_DeveRetornarUnidadeMedida_QuandoUomCodeForEncontradoNoRepositorio()
        {
            var uomCode = "UN";
            var expectedUnit = new UoMMasterData
            {
                UomEntry = 1,
                UomCode = uomCode,
                UomName = "Unidade"
            };

            // The setup matches only this exact code, so the service must pass the code through
            // unchanged for expectedUnit to come back.
            _uomMasterDataRepositoryMock
                .Setup(r => r.GetUnitMeasureByUomCode(uomCode))
                .Returns(expectedUnit);

            UoMMasterData result = _sut.GetUnitMeasureByUomCode(uomCode);

            Assert.That(result, Is.Not.Null);
            Assert.That(result.UomCode, Is.EqualTo(uomCode));
            Assert.That(result.UomEntry, Is.EqualTo(expectedUnit.UomEntry));
            Assert.That(result.UomName, Is.EqualTo(expectedUnit.UomName));
        }

        [Test]
        public void GetUnitMeasureByUomCode_DeveLancarException_QuandoUomCodeNaoForEncontradoNoRepositorio()
        {
            var uomCode = "UN_INEXISTENTE";

            _uomMasterDataRepositoryMock
                .Setup(r => r.GetUnitMeasureByUomCode(uomCode))
                .Returns((UoMMasterData)null!);

            // Assert.Throws demands the exact type System.Exception, so a subclass thrown by the
            // service would fail this test.
            var ex = Assert.Throws<Exception>(() => _sut.GetUnitMeasureByUomCode(uomCode));
            // With "UN_INEXISTENTE" the message must contain "Unidade de medida [UN_INEXISTENTE]
            // não encontrada.", the code wrapped in square brackets.
            Assert.That(ex.Message, Does.Contain($"Unidade de medida [{uomCode}] não encontrada."));
        }
    }
}
