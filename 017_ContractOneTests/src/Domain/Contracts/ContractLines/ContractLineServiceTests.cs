/*
 * Unit tests check that ContractLineService hands its calls to a mocked contract line repository
 * or user field service and returns what those mocks give back. Setup builds fresh mocks before
 * every test and CriaSut wires them into a new service, so no stub or recorded call carries over
 * from one test to the next. Most tests stub one mock method, call the service once and compare
 * the result. The others verify a call count, an expected exception, or that a line's temporary
 * user field list was replaced.
 */
using System.Collections.Generic;
using ContractOne.Common.Sbo;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Exceptions;
using ContractOne.Domain.UserFieldsDoc;
using ContractOne.Tests.Domain.Contracts.Helpers;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLines
{
    [TestFixture]
    public class ContractLineServiceTests
    {
        /// <summary>
        /// Reassigned in Setup before each test; the verifications below count only calls made in
        /// the current test.
        /// </summary>
        private Mock<IContractLineRepository> _contractLineRepositoryMock;
        private Mock<IUserFieldDService> _userFieldDServiceMock;

        [SetUp]
        public void Setup()
        {
            _contractLineRepositoryMock = new Mock<IContractLineRepository>();
            _userFieldDServiceMock = new Mock<IUserFieldDService>();
        }

        /// <summary>
        /// The service receives the mocks' proxy objects, so stubs set on a mock before or after
        /// this call still apply when the service method runs.
        /// </summary>
        private ContractLineService CriaSut() => new ContractLineService(_contractLineRepositoryMock.Object, _userFieldDServiceMock.Object);

        [Test]
        public void Get_DeveRetornarLinhaDoContrato_QuandoRepositorioEncontrarRegistro()
        {
            var linha = ContractProcessHelper.CriaContractLine(5);

            _contractLineRepositoryMock.Setup(r => r.Get(5))
                .Returns(linha);

            var sut = CriaSut();

            var resultado = sut.Get(5);

            // SameAs demands the very instance the repository returned, so the service may not
            // copy or rebuild the line.
            Assert.That(resultado, Is.SameAs(linha));
        }

        [Test]
        public void Get_DeveLancarExcecao_QuandoRepositorioNaoEncontrarRegistro()
        {
            // Returning null for any id stands for a missing record; the service is expected to
            // turn that null into ContractLineNotFoundException rather than return it.
            _contractLineRepositoryMock.Setup(r => r.Get(It.IsAny<int>()))
                .Returns((ContractLine)null);

            var sut = CriaSut();

            var ex = Assert.Throws<ContractLineNotFoundException>(() => sut.Get(77));
            // The message must carry the requested id, so 77 has to appear in it.
            Assert.That(ex.Message, Does.Contain("77"));
        }

        [Test]
        public void Add_DeveDelegarParaRepositorio_QuandoLinhaForInformada()
        {
            var linha = ContractProcessHelper.CriaContractLine();

            var sut = CriaSut();

            sut.Add(linha);

            // Times.Once fails if the service skips the repository or calls Add twice with the
            // same line.
            _contractLineRepositoryMock.Verify(r => r.Add(linha), Times.Once);
        }

        [Test]
        public void Update_DeveDelegarParaRepositorio_QuandoLinhaForInformada()
        {
            var linha = ContractProcessHelper.CriaContractLine();

            var sut = CriaSut();

            sut.Update(linha);

            _contractLineRepositoryMock.Verify(r => r.Update(linha), Times.Once);
        }

        [Test]
        public void GetContractLinesSum_DeveRetornarSomaDoRepositorio_QuandoContratoForInformado()
        {
            _contractLineRepositoryMock.Setup(r => r.GetContractLinesSum(1))
                .Returns(150m);

            var sut = CriaSut();

            var resultado = sut.GetContractLinesSum(1);

            Assert.That(resultado, Is.EqualTo(150m));
        }

        [Test]
        public void GetInicialBalanceSumFromLines_DeveRetornarSomaDoRepositorio_QuandoContratoForInformado()
        {
            _contractLineRepositoryMock.Setup(r => r.GetInicialBalanceSumFromLines(1))
                .Returns(90m);

            var sut = CriaSut();

            var resultado = sut.GetInicialBalanceSumFromLines(1);

            Assert.That(resultado, Is.EqualTo(90m));
        }

        [Test]
        public void GetContractLineQuantityBalance_DeveRetornarSaldoDoRepositorio_QuandoLinhaForInformada()
        {
            _contractLineRepositoryMock.Setup(r => r.GetContractLineQuantityBalance(2))
                .Returns(12m);

            var sut = CriaSut();

            var resultado = sut.GetContractLineQuantityBalance(2);

            Assert.That(resultado, Is.EqualTo(12m));
        }

        [Test]
        public void GetAllContractLinesLikendContract_DeveRetornarLinhasDoRepositorio_QuandoContratoForInformado()
        {
            var linhas = new List<ContractLine>
            {
                ContractProcessHelper.CriaContractLine()
            };

            _contractLineRepositoryMock.Setup(r => r.GetAllContractLinesLikendContract(1))
                .Returns(linhas);

            var sut = CriaSut();

            var resultado = sut.GetAllContractLinesLikendContract(1);

            Assert.That(resultado, Is.SameAs(linhas));
        }

        [Test]
        public void GetUserFieldsWithValue_DeveDelegarParaUserFieldDService_QuandoChamado()
        {
            var campos = new List<UserFieldD>
            {
                new UserFieldD()
            };

            // The parameter builder is created inside the service from line id 1, so any builder
            // is accepted here, but the flag must be tYES for this stub to match.
            _userFieldDServiceMock.Setup(s => s.GetUserFieldsWithValue(It.IsAny<IUserFieldDWithValueParamsBuilder>(), eYesNo.tYES))
                .Returns(campos);

            var sut = CriaSut();

            var resultado = sut.GetUserFieldsWithValue(1, eYesNo.tYES);

            Assert.That(resultado, Is.SameAs(campos));
        }

        [Test]
        public void FillUserFieldsTempInContractLine_DeveSubstituirCamposDoUsuario_QuandoServicoRetornarCampos()
        {
            var linha = ContractProcessHelper.CriaContractLine();

            // An existing entry lets the test tell replacing from appending: appending the two
            // returned fields would leave three items.
            linha.UserFieldsTemp.Add(new UserFieldD());

            var campos = new List<UserFieldD>
            {
                new UserFieldD(),
                new UserFieldD()
            };

            // Any flag is accepted, so the call below with eYesNo.Yes still reaches this stub.
            _userFieldDServiceMock.Setup(s => s.GetUserFieldsWithValue(It.IsAny<IUserFieldDWithValueParamsBuilder>(), It.IsAny<eYesNo>()))
                .Returns(campos);

            var sut = CriaSut();

            sut.FillUserFieldsTempInContractLine(linha, eYesNo.Yes);

            // The collection comparison goes element by element, so the list must hold just the
            // two returned fields in order, with the earlier entry gone.
            Assert.That(linha.UserFieldsTemp, Is.EqualTo(campos));
        }
    }
}
