/*
 * Tests InstallmentHistService against mocked IServerDate and IInstallmentHistRepository, which
 * SetUp rebuilds before each test so setups and Verify counts never carry over between tests. One
 * test checks that GetByInstallmentId returns the repository's own list instance, for both an
 * empty and a one-item list, and calls the repository exactly once. The other checks that an
 * exception thrown by the repository's Add reaches the caller as the same object. CriaHistorico
 * builds the one shared record.
 */
using System;
using System.Collections.Generic;
using ContractOne.Domain.Billings.InstallmentHists;
using ContractOne.Domain.Common;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.InstallmentHists
{
    /// <summary>
    /// Valida o serviço de histórico de parcelas.
    /// </summary>
    [TestFixture]
    public class InstallmentHistServiceTests
    {
        private const int CodigoValido = 42;
        private const int CodigoHistorico = 53;
        private const int DiasAntesDoServidor = -1;
        private const string HistoricoValido = "Faturamento registrado";

        private static readonly DateTime DataServidor = new(2026, 10, 6);
        /// <summary>
        /// One day before the server date: 2026-10-06 plus -1 day gives 2026-10-05, the CreatedAt
        /// expected on the returned record.
        /// </summary>
        private static readonly DateTime DataAnterior = DataServidor.AddDays(DiasAntesDoServidor);

        private Mock<IServerDate> _serverDate = null!;
        private Mock<IInstallmentHistRepository> _repository = null!;
        private InstallmentHistService _sut = null!;

        /// <summary>
        /// Inicializa dependências do serviço antes de cada teste.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            _serverDate = new Mock<IServerDate>();
            _repository = new Mock<IInstallmentHistRepository>();
            _sut = new InstallmentHistService(_serverDate.Object, _repository.Object);
        }

        /// <summary>
        /// Garante que o serviço consulte o repositório com o código informado.
        /// </summary>
        /// <param name="ehListaVazia">Define se o repositório retorna histórico vazio.</param>
        [TestCase(false)]
        [TestCase(true)]
        public void GetByInstallmentId_DeveRetornarListaDoRepositorio_QuandoConsultarCodigo(bool ehListaVazia)
        {
            var sut = _sut;
            // The list is built before the setup so the exact reference can be compared with
            // Is.SameAs; a copied or rebuilt list would fail that check.
            var historicos = ehListaVazia ? new List<InstallmentHist>() : new List<InstallmentHist> { CriaHistorico() };

            _repository
                .Setup(repository => repository.GetByInstallmentId(CodigoValido))
                .Returns(historicos);

            var result = sut.GetByInstallmentId(CodigoValido);

            Assert.That(result, Is.SameAs(historicos));
            _repository.Verify(
                repository => repository.GetByInstallmentId(CodigoValido),
                Times.Once);

            // The empty case ends after the identity and call-count checks, since there is no item
            // to inspect.
            if (ehListaVazia)
                return;

            // List<T>.Find returns null when no Id equals 53; the Not.Null assert comes before the
            // property reads below.
            var historico = result.Find(item => item.Id == CodigoHistorico);

            Assert.That(historico, Is.Not.Null);
            Assert.That(historico.InstallmentId, Is.EqualTo(CodigoValido));
            Assert.That(historico.Hist, Is.EqualTo(HistoricoValido));
            Assert.That(historico.CreatedAt, Is.EqualTo(DataAnterior));
        }

        /// <summary>
        /// Garante que falhas do repositório são propagadas pelo serviço.
        /// </summary>
        [Test]
        public void Add_DevePropagarExcecao_QuandoRepositorioFalhar()
        {
            var sut = _sut;
            var historico = CriaHistorico();
            var falha = new InvalidOperationException("Falha ao persistir histórico");

            // Without this stub, a call to GetServerDate on the loose mock would return default
            // DateTime.MinValue instead of a real date.
            _serverDate
                .Setup(server => server.GetServerDate())
                .Returns(DataServidor);

            _repository
                .Setup(repository => repository.Add(historico))
                .Throws(falha);

            // Assert.Throws needs exactly InvalidOperationException, so a wrapped or different
            // exception fails here; Is.SameAs then shows the original instance came through.
            var result = Assert.Throws<InvalidOperationException>(() => sut.Add(historico));

            Assert.That(result, Is.SameAs(falha));
        }

        /// <summary>
        /// Monta um item de histórico válido.
        /// </summary>
        /// <returns>Instância de histórico com dados úteis para os testes.</returns>
        private static InstallmentHist CriaHistorico()
        {
            return new InstallmentHist
            {
                Id = CodigoHistorico,
                InstallmentId = CodigoValido,
                Hist = HistoricoValido,
                CreatedAt = DataAnterior
            };
        }
    }
}
