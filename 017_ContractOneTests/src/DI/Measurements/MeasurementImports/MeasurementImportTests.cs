/*
 * Validates the measurement import header built by MeasurementImportHelper. The default header
 * must pass Validate. Each failing test clears one field (date, user name, file name or extension)
 * and expects a plain Exception whose message matches exactly. The archive id is checked by a
 * separate method, ValidateArchiveId, not by Validate.
 */
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using NUnit.Framework;
using System;

namespace ContractOne.Tests.DI.Measurements.MeasurementImports
{
    [TestFixture]
    public class MeasurementImportTests
    {
        private MeasurementImportHelper _helper;

        public MeasurementImportTests()
        {
            // The same helper type as the line tests, so both fixtures build their objects from
            // one place.
            _helper = new MeasurementImportHelper();
        }

        [Test]
        public void NaoDeveGerarErroAoValidarImportacao()
        {
            var sut = _helper.CriaMedicaoDeImportacao();

            Assert.DoesNotThrow(() => sut.Validate());
        }

        [Test]
        public void DeveGerarErroAoValidarImportacaoSemDataDeAdicao()
        {
            var sut = _helper.CriaMedicaoDeImportacao();
            // DateTime.MinValue is the value treated as an unset date.
            sut.DateAdd = DateTime.MinValue;

            Assert.That(() => sut.Validate(), Throws.TypeOf<Exception>()
                .With.Message.EqualTo(@"Data de adição não informada."));
        }

        [Test]
        public void DeveGerarErroAoValidarImportacaoSemNomeDeUsuario()
        {
            var sut = _helper.CriaMedicaoDeImportacao();
            // An empty string, rather than null, stands for a missing user name, and the file name
            // and extension tests follow the same pattern.
            sut.UserName = string.Empty;

            Assert.That(() => sut.Validate(), Throws.TypeOf<Exception>()
                .With.Message.EqualTo(@"Usuário não informado"));
        }

        [Test]
        public void DeveGerarErroAoValidarImportacaoSemNomeDeArquivo()
        {
            var sut = _helper.CriaMedicaoDeImportacao();
            sut.FileName = string.Empty;

            Assert.That(() => sut.Validate(), Throws.TypeOf<Exception>()
                .With.Message.EqualTo(@"Nome do arquivo não informado."));
        }

        [Test]
        public void DeveGerarErroAoValidarImportacaoSemExtensao()
        {
            var sut = _helper.CriaMedicaoDeImportacao();
            sut.FileExtension = string.Empty;

            Assert.That(() => sut.Validate(), Throws.TypeOf<Exception>()
                .With.Message.EqualTo(@"Extensão não informada."));
        }

        [Test]
        public void DeveGerarErroAoValidarImportacaoSemIdDoArquivo()
        {
            var sut = _helper.CriaMedicaoDeImportacao();
            // An archive id of 0 counts as unset, and only ValidateArchiveId is expected to reject
            // it.
            sut.ArchiveId = 0;

            Assert.That(() => sut.ValidateArchiveId(), Throws.TypeOf<Exception>()
                .With.Message.EqualTo(@"Código do arquivo não informado."));
        }
    }
}
