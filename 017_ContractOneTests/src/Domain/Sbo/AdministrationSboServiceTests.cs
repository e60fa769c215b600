/*
 * Checks that AdministrationSboService returns the repository's result to callers unchanged. Setup
 * builds a fresh mock before each test, so stubbed returns and recorded calls never carry over
 * between tests. CriaSut wires that mock into a new service, and each test stubs
 * GetAdministrationSbo, calls the service once and asserts on the result.
 */
using ContractOne.Domain.Sbo;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo
{
    [TestFixture]
    public class AdministrationSboServiceTests
    {
        private Mock<IAdministrationSboRepository> _repositoryMock = null!;

        [SetUp]
        public void Setup()
        {
            _repositoryMock = new Mock<IAdministrationSboRepository>();
        }

        private AdministrationSboService CriaSut() => new AdministrationSboService(_repositoryMock.Object);

        [Test]
        public void GetAdministrationSbo_DeveRetornarDadosDaEmpresa_QuandoRepositorioRetornarRegistro()
        {
            var administracao = new AdministrationSbo { Code = 1, Country = "BR", SysCurrncy = "R$" };

            _repositoryMock.Setup(r => r.GetAdministrationSbo()).Returns(administracao);

            var sut = CriaSut();

            var result = sut.GetAdministrationSbo();

            Assert.That(result, Is.SameAs(administracao));
            // Times.Once fails both when the service skips the repository and when it calls it
            // more than once.
            _repositoryMock.Verify(r => r.GetAdministrationSbo(), Times.Once);
        }

        [Test]
        public void GetAdministrationSbo_DeveRetornarNulo_QuandoRepositorioNaoRetornarRegistro()
        {
            // The cast gives Returns a typed null so the right overload is chosen; the service
            // must pass that null on rather than throw or substitute an object.
            _repositoryMock.Setup(r => r.GetAdministrationSbo()).Returns((AdministrationSbo?)null);

            var sut = CriaSut();

            var result = sut.GetAdministrationSbo();

            Assert.That(result, Is.Null);
        }
    }
}
