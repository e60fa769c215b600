/*
 * Validates a single measurement import line built by MeasurementImportHelper. The helper's
 * default line must pass Validate. Each other test blanks one code field and expects a plain
 * Exception with a fixed Portuguese message.
 */
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using NUnit.Framework;
using System;

namespace ContractOne.Tests.DI.Measurements.MeasurementImports
{
    [TestFixture]
    public class MeasurementImportLineTests
    {
        /// <summary>
        /// NUnit builds one fixture instance by default, so every test in this class shares this
        /// helper.
        /// </summary>
        private MeasurementImportHelper _helper;

        public MeasurementImportLineTests()
        {
            _helper = new MeasurementImportHelper();
        }

        [Test]
        public void NaoDeveGerarErroAoValidarLinha()
        {
            var sut = _helper.CriaLinhaDaImportacao();

            Assert.DoesNotThrow(() => sut.Validate());
        }

        [Test]
        public void DeveGerarErroAoValidarLinhaSemCodigoDoParceiro()
        {
            var sut = _helper.CriaLinhaDaImportacao();
            // Throws.TypeOf<Exception> requires exactly System.Exception, so a derived exception
            // type from Validate would fail the test.
            sut.CardCode = string.Empty;

            Assert.That(() => sut.Validate(), Throws.TypeOf<Exception>()
                .With.Message.EqualTo(@"Código do parceiro não informado"));
        }

        [Test]
        public void DeveGerarErroAoValidarLinhaSemCodigoDoItem()
        {
            var sut = _helper.CriaLinhaDaImportacao();
            sut.ItemCode = string.Empty;

            Assert.That(() => sut.Validate(), Throws.TypeOf<Exception>()
                .With.Message.EqualTo(@"Código do item não informado"));
        }
    }
}
