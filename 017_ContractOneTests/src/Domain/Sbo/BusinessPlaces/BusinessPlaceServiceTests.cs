/*
 * Tests that BusinessPlaceService hands back whatever its repository returns for a card code, both
 * a filled list and an empty one. It also checks that the service asks the repository exactly once
 * per call.
 */
using ContractOne.Domain.Sbo.BusinessPlaces;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.BusinessPlaces
{
    [TestFixture]
    public class BusinessPlaceServiceTests
    {
        private Mock<IBusinessPlaceRepository> _repositoryMock;

        [SetUp]
        public void Setup()
        {
            _repositoryMock = new();
        }

        /// <summary>
        /// Builds the service over the current mock; each test sets up the mock first and then
        /// calls this.
        /// </summary>
        private BusinessPlaceService CriaSut() => new(_repositoryMock.Object);

        [Test]
        public void GetBusinessPlaces_DeveRetornarFiliais_QuandoRepositorioRetornarItens()
        {
            // Arrange
            var filiais = new List<BusinessPlaceDto>
            {
                new() { BPLId = 1, BPLName = "Matriz" },
                new() { BPLId = 2, BPLName = "Filial SP" }
            };

            _repositoryMock.Setup(r => r.GetBusinessPlaces("C0001"))
                           .Returns(filiais);

            var sut = CriaSut();

            // Act
            var result = sut.GetBusinessPlaces("C0001");

            // Assert
            Assert.That(result, Is.SameAs(filiais));
            // Is.SameAs above demands the very list instance from the mock, so the service may not
            // copy or wrap it; the count then confirms both entries are there.
            Assert.That(result, Has.Count.EqualTo(2));

            // Verifica se foi chamado UMA vez com cardCode correto
            _repositoryMock.Verify(
                r => r.GetBusinessPlaces("C0001"),
                Times.Once
            );
        }

        [Test]
        public void GetBusinessPlaces_DeveRetornarListaVazia_QuandoRepositorioNaoRetornarItens()
        {
            // Arrange
            _repositoryMock.Setup(r => r.GetBusinessPlaces("C0002"))
                           .Returns([]);

            // The [] collection expression gives the mock an empty list, and the asserts below
            // require the service to return it as empty rather than null.
            var sut = CriaSut();

            // Act
            var result = sut.GetBusinessPlaces("C0002");

            // Assert
            Assert.That(result, Is.Not.Null);

            Assert.That(result, Is.Empty);

            _repositoryMock.Verify(
                r => r.GetBusinessPlaces("C0002"),
                Times.Once
            );
        }
    }
}
