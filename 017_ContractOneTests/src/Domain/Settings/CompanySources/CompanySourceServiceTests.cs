/*
 * Exercises CompanySourceService over a mocked ICompanySourceRepository, the
 * ValidBplIfIsMultiBranch check on the two company DTOs, and one exception constructor. Each
 * service test scripts the mock for id 3, builds the service around it, and asserts one of two
 * outcomes. Either the service hands back the very instance the repository returned, or it throws
 * CompanySourceNotFoundException naming the id when the repository yields null. The multi-branch
 * flag is set on Verify rather than on any test object, so SetUp and TearDown both force it off
 * and only tests calling SetIsMultiBranch(true) see it on.
 */
using Moq;

using ContractOne.Common.Verifications;
using ContractOne.Domain.Security;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.CompanySources.Exceptions;
using ContractOne.Domain;

namespace ContractOne.Tests.Domain.Settings.CompanySources
{
    [TestFixture]
    public class CompanySourceServiceTests
    {
        /// <summary>
        /// Recreated in SetUp before every test, so setups and call counts from one test never
        /// carry into the next.
        /// </summary>
        private Mock<ICompanySourceRepository> _repositoryMock = null!;

        [SetUp]
        public void SetUp()
        {
            // Forcing the flag off here, and not only in TearDown, keeps the default-off tests
            // correct even if something earlier left it on.
            Verify.SetIsMultiBranch(false);
            _repositoryMock = new Mock<ICompanySourceRepository>();
        }

        [TearDown]
        public void TearDown() => Verify.SetIsMultiBranch(false);

        [Test]
        public void Get_DeveRetornarEmpresa_QuandoRepositorioEncontrarEmpresa()
        {
            var expectedCompany = new CompanySource { Id = 3, CompanyName = "Empresa" };
            _repositoryMock.Setup(x => x.Get(3)).Returns(expectedCompany);
            var sut = new CompanySourceService(_repositoryMock.Object);

            var result = sut.Get(3);

            Assert.That(result, Is.SameAs(expectedCompany));
            // Times.Once also proves the service does not query the repository a second time for
            // the same id.
            _repositoryMock.Verify(x => x.Get(3), Times.Once);
        }

        [Test]
        public void GetSourceBplIdDTO_DeveRetornarDto_QuandoRepositorioEncontrarEmpresa()
        {
            var expectedDto = new CompanySourceBplIdDto { Id = 3, BusinessPlaceId = 7 };
            _repositoryMock.Setup(x => x.GetSourceBplIdDTO(3)).Returns(expectedDto);
            var sut = new CompanySourceService(_repositoryMock.Object);

            var result = sut.GetSourceBplIdDTO(3);

            Assert.That(result, Is.SameAs(expectedDto));
        }

        [Test]
        public void GetSourceBplIdDTO_DeveLancarCompanySourceNotFoundException_QuandoRepositorioNaoEncontrarEmpresa()
        {
            // The cast gives Moq a typed null so the value-taking Returns overload is chosen; a
            // null result is the not-found case.
            _repositoryMock.Setup(x => x.GetSourceBplIdDTO(3)).Returns((CompanySourceBplIdDto?)null);
            var sut = new CompanySourceService(_repositoryMock.Object);

            var result = Assert.Throws<CompanySourceNotFoundException>(() => sut.GetSourceBplIdDTO(3));

            // The message must carry the requested id, here 3, so a failure points at the missing
            // record.
            Assert.That(result.Message, Does.Contain("3"));
        }

        [Test]
        public void GetCompanySourceCredentialDto_DeveRetornarCredenciaisDescriptografadas_QuandoRepositorioEncontrarEmpresa()
        {
            var password = "senha-segura";
            var expectedDto = new CompanySourceCredentialDto
            {
                Id = 3,
                UserName = "usuario",
                Password = CryptoHelper.EncryptString(password)
            };
            // The repository hands back the password encrypted. The service is expected to decrypt
            // it into ServiceLayerUserCredentials on the same DTO instance, so the asserted
            // Password must match the plain text again.
            _repositoryMock.Setup(x => x.GetCompanySourceCredentialDto(3)).Returns(expectedDto);
            var sut = new CompanySourceService(_repositoryMock.Object);

            var result = sut.GetCompanySourceCredentialDto(3);

            Assert.That(result, Is.SameAs(expectedDto));
            Assert.That(result.ServiceLayerUserCredentials.UserName, Is.EqualTo("usuario"));
            Assert.That(result.ServiceLayerUserCredentials.Password, Is.EqualTo(password));
        }

        [Test]
        public void GetCompanySourceCredentialDto_DeveLancarCompanySourceNotFoundException_QuandoRepositorioNaoEncontrarEmpresa()
        {
            _repositoryMock.Setup(x => x.GetCompanySourceCredentialDto(3)).Returns((CompanySourceCredentialDto?)null);
            var sut = new CompanySourceService(_repositoryMock.Object);

            var result = Assert.Throws<CompanySourceNotFoundException>(() => sut.GetCompanySourceCredentialDto(3));

            Assert.That(result.Message, Does.Contain("3"));
        }

        [Test]
        public void ValidBplIfIsMultiBranch_DeveLancarExcecao_QuandoEmpresaMultifilialNaoPossuirFilial()
        {
            Verify.SetIsMultiBranch(true);
            // A BusinessPlaceId of 0 counts as no business place; with multi-branch on, that makes
            // the check throw with the company name in the message.
            var sut = new CompanySourceBplIdDto { CompanyName = "Empresa", BusinessPlaceId = 0 };

            var result = Assert.Throws<CompanySourceBusinessPlaceidNotDefinedException>(
                () => sut.ValidBplIfIsMultiBranch());

            Assert.That(result.Message, Does.Contain("Empresa"));
        }

        [Test]
        public void ValidBplIfIsMultiBranch_NaoDeveLancarExcecao_QuandoEmpresaNaoForMultifilial()
        {
            // No SetIsMultiBranch call here, so the flag is off from SetUp and a zero
            // BusinessPlaceId is accepted.
            var sut = new CompanySourceCredentialDto { BusinessPlaceId = 0 };

            Assert.DoesNotThrow(() => sut.ValidBplIfIsMultiBranch());
            // Confirms the check leaves the id untouched rather than filling in a default.
            Assert.That(sut.BusinessPlaceId, Is.EqualTo(0));
        }

        [Test]
        public void CompanySourceBplIdDto_ValidBplIfIsMultiBranch_NaoDeveLancarExcecao_QuandoEmpresaNaoForMultifilial()
        {
            var sut = new CompanySourceBplIdDto { CompanyName = "Empresa", BusinessPlaceId = 0 };

            Assert.DoesNotThrow(() => sut.ValidBplIfIsMultiBranch());
            Assert.That(sut.BusinessPlaceId, Is.EqualTo(0));
        }

        [Test]
        public void CompanySourceBplIdDto_ValidBplIfIsMultiBranch_NaoDeveLancarExcecao_QuandoEmpresaMultifilialPossuirFilial()
        {
            Verify.SetIsMultiBranch(true);
            // A nonzero id, here 1, satisfies the multi-branch rule.
            var sut = new CompanySourceBplIdDto { CompanyName = "Empresa", BusinessPlaceId = 1 };

            Assert.DoesNotThrow(() => sut.ValidBplIfIsMultiBranch());
            Assert.That(sut.BusinessPlaceId, Is.EqualTo(1));
        }

        [Test]
        public void ValidBplIfIsMultiBranch_DeveLancarExcecao_QuandoCredencialDeEmpresaMultifilialNaoPossuirFilial()
        {
            Verify.SetIsMultiBranch(true);
            var sut = new CompanySourceCredentialDto { CompanyName = "Empresa", BusinessPlaceId = 0 };

            var result = Assert.Throws<CompanySourceBusinessPlaceidNotDefinedException>(
                () => sut.ValidBplIfIsMultiBranch());

            Assert.That(result.Message, Does.Contain("Empresa"));
        }

        [Test]
        public void ValidBplIfIsMultiBranch_NaoDeveLancarExcecao_QuandoCredencialDeEmpresaMultifilialPossuirFilial()
        {
            Verify.SetIsMultiBranch(true);
            // CompanyName is left unset since no exception, and so no message, is expected here.
            var sut = new CompanySourceCredentialDto { BusinessPlaceId = 1 };

            Assert.DoesNotThrow(() => sut.ValidBplIfIsMultiBranch());
            var result = sut.BusinessPlaceId;

            Assert.That(result, Is.EqualTo(1));
        }

        [Test]
        public void CompanySourceNotFoundException_DevePreservarMensagemEExcecaoInterna_QuandoConstruidaComAmbas()
        {
            var innerException = new Exception("origem");
            // Covers the overload that wraps an inner exception; both the message and the inner
            // reference must pass through unchanged.
            var result = new CompanySourceNotFoundException("mensagem", innerException);

            Assert.That(result.Message, Is.EqualTo("mensagem"));
            Assert.That(result.InnerException, Is.SameAs(innerException));
        }
    }
}
