/*
 * These NUnit tests check the measurement import service: matching imported plate rows to
 * contracts and contract lines, building XML view models, validating the uploaded archive, the
 * contract models and the line models, checking import lines before an update, and checking a
 * contract and line before a measurement is made. Each test gets its objects from the shared
 * MeasurementImportHelper and a fresh service from CriaServico. Tests that need contract data pass
 * a Moq repository stub. The others call methods whose data arrives through their own arguments.
 * Tests of failure cases compare both the exact exception type and the localized message.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using ContractOne.Common.Localizations;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Historics;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Measurements.Services;

/// <summary>
/// NUnit creates one instance of this fixture by default, so every test shares the same helper. No
/// test stores state on the fixture. Each test asks the helper for new plates, models and services.
/// </summary>
[TestFixture]
public class MeasurementImportServiceTests
{
    /// <summary>
    /// Supplies all test data and builds the service under test. Each call to one of its Cria
    /// methods returns objects that the calling test alone then changes.
    /// </summary>
    private readonly MeasurementImportHelper _helper;

    [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
    public MeasurementImportServiceTests()
    {
        _helper = new MeasurementImportHelper();
    }

    [Test]
    public void DeveCriarListaDeModeloXmlAPartirDePlaca()
    {
        // Moq's default loose mock returns null for any call that has no setup. Only the lookups
        // stubbed below return data.
        var mock = new Mock<IMeasurementImportRepository>();
        var cardCode = "SBODATABASE";
        var placas = _helper.CriaPlacas();
        var itemPadrao = "I0001";
        var esperado = 1;
        // Because of It.IsAny, the stub returns the same helper contract for any card code, plate
        // and contract type. Every plate therefore resolves to one contract.
        mock.Setup(c => c.GetContractViewModel(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<ContractTypeEnum>()))
            .Returns(_helper.CriaMsrImportContractViewModel());
        mock.Setup(c => c.GetContractLineViewModel(It.IsAny<int>(), It.IsAny<string>()))
            .Returns(_helper.CriaMsrImportContractLineViewModel());
        // The service is built over the stubbed repository, so contract and line lookups never
        // reach real storage.
        var sut = _helper.CriaServico(mock.Object);

        var result = sut.CreateMsrImportXmlViewModels(cardCode, placas, itemPadrao);

        // The test expects exactly one XML model from the plates CriaPlacas builds, with the
        // contract and line lookups always succeeding.
        Assert.That(esperado, Is.EqualTo(result.Count));
    }

    [Test]
    public void DeveCriarListaDeModeloXmlAPartirDePlacaPorRepresentante()
    {
        var mock = new Mock<IMeasurementImportRepository>();
        var cardCode = "SBODATABASE";
        var placas = _helper.CriaPlacas();
        var itemPadrao = "I0001";
        var esperado = 1;
        // Mirror of the test above. Here only the lookup by representative is stubbed, so the
        // plain contract lookup returns null from the loose mock. The service must still produce
        // one model when only this lookup finds the contract.
        mock.Setup(c => c.GetContractViewModelByRepresentative(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<ContractTypeEnum>()))
            .Returns(_helper.CriaMsrImportContractViewModel());
        mock.Setup(c => c.GetContractLineViewModel(It.IsAny<int>(), It.IsAny<string>()))
            .Returns(_helper.CriaMsrImportContractLineViewModel());
        var sut = _helper.CriaServico(mock.Object);

        var result = sut.CreateMsrImportXmlViewModels(cardCode, placas, itemPadrao);

        Assert.That(esperado, Is.EqualTo(result.Count));
    }

    [Test]
    public void DeveCriarModeloXmlAPartirDePlacaLoja()
    {
        var mock = new Mock<IMeasurementImportRepository>();
        var cardCode = "SBODATABASE";
        // A single store plate, converted by the single-item overload instead of the list version.
        var placa = _helper.CriaPlacasLoja();
        var itemPadrao = "I0001";
        mock.Setup(c => c.GetContractViewModel(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<ContractTypeEnum>()))
            .Returns(_helper.CriaMsrImportContractViewModel());
        mock.Setup(c => c.GetContractLineViewModel(It.IsAny<int>(), It.IsAny<string>()))
            .Returns(_helper.CriaMsrImportContractLineViewModel());
        var sut = _helper.CriaServico(mock.Object);

        var result = sut.CreateMsrImportXmlViewModel(cardCode, placa, itemPadrao);

        Assert.That(result, Is.Not.Null);
    }

    [Test]
    public void DeveCriarModeloXmlAPartirDePlacaLojaPorRepresentante()
    {
        var mock = new Mock<IMeasurementImportRepository>();
        var cardCode = "SBODATABASE";
        var placa = _helper.CriaPlacasLoja();
        var itemPadrao = "I0001";
        // Only the representative lookup has a setup here. The service must find the contract
        // through this lookup alone.
        mock.Setup(c => c.GetContractViewModelByRepresentative(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<ContractTypeEnum>()))
            .Returns(_helper.CriaMsrImportContractViewModel());
        mock.Setup(c => c.GetContractLineViewModel(It.IsAny<int>(), It.IsAny<string>()))
            .Returns(_helper.CriaMsrImportContractLineViewModel());
        var sut = _helper.CriaServico(mock.Object);

        var result = sut.CreateMsrImportXmlViewModel(cardCode, placa, itemPadrao);

        Assert.That(result, Is.Not.Null);
    }

    [Test]
    public void DeveCriarModeloXmlAPartirDePlacaLojaComMesmosValoresDeContratoELinha()
    {
        var mock = new Mock<IMeasurementImportRepository>();
        // The stubs below return these same instances, so the assertions can compare the result
        // field by field against what the repository returned.
        var contratoModelo = _helper.CriaMsrImportContractViewModel();
        var linhaModelo = _helper.CriaMsrImportContractLineViewModel();
        var cardCode = "SBODATABASE";
        var placa = _helper.CriaPlacasLoja();
        var itemPadrao = "I0001";
        mock.Setup(c => c.GetContractViewModel(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<ContractTypeEnum>()))
            .Returns(contratoModelo);
        mock.Setup(c => c.GetContractLineViewModel(It.IsAny<int>(), It.IsAny<string>()))
            .Returns(linhaModelo);
        var sut = _helper.CriaServico(mock.Object);

        var result = sut.CreateMsrImportXmlViewModel(cardCode, placa, itemPadrao);

        // The result must carry the contract identity (ContractId, CardCode) from the contract
        // model, and the line identity and balances from the line model.
        Assert.That(contratoModelo.ContractId, Is.EqualTo(result.ContractId));
        Assert.That(contratoModelo.CardCode, Is.EqualTo(result.CardCode));
        Assert.That(linhaModelo.ContractLineId, Is.EqualTo(result.ContractLineId));
        Assert.That(linhaModelo.ItemCode, Is.EqualTo(result.ItemCode));
        Assert.That(linhaModelo.ItemName, Is.EqualTo(result.ItemName));
        // This and the ItemCode check above it both pass only if the helper's line model uses the
        // same item code as itemPadrao. The result therefore also carries the default item passed
        // to the call.
        Assert.That(itemPadrao, Is.EqualTo(result.ItemCode));
        Assert.That(linhaModelo.QuantityBalance, Is.EqualTo(result.QuantityBalance));
        Assert.That(linhaModelo.LineTotalBalance, Is.EqualTo(result.LineTotalBalance));
    }

    [Test]
    public void DeveCriarModeloXmlAPartirDePlacaLojaComMesmosValoresDeContratoELinhaPorRepresentante()
    {
        var mock = new Mock<IMeasurementImportRepository>();
        var contratoModelo = _helper.CriaMsrImportContractViewModel();
        var linhaModelo = _helper.CriaMsrImportContractLineViewModel();
        var cardCode = "SBODATABASE";
        var placa = _helper.CriaPlacasLoja();
        var itemPadrao = "I0001";
        mock.Setup(c => c.GetContractViewModelByRepresentative(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<ContractTypeEnum>()))
            .Returns(contratoModelo);
        mock.Setup(c => c.GetContractLineViewModel(It.IsAny<int>(), It.IsAny<string>()))
            .Returns(linhaModelo);
        var sut = _helper.CriaServico(mock.Object);

        var result = sut.CreateMsrImportXmlViewModel(cardCode, placa, itemPadrao);

        Assert.That(contratoModelo.ContractId, Is.EqualTo(result.ContractId));
        Assert.That(contratoModelo.CardCode, Is.EqualTo(result.CardCode));
        Assert.That(linhaModelo.ContractLineId, Is.EqualTo(result.ContractLineId));
        Assert.That(linhaModelo.ItemCode, Is.EqualTo(result.ItemCode));
        Assert.That(linhaModelo.ItemName, Is.EqualTo(result.ItemName));
        Assert.That(itemPadrao, Is.EqualTo(result.ItemCode));
        Assert.That(linhaModelo.QuantityBalance, Is.EqualTo(result.QuantityBalance));
        Assert.That(linhaModelo.LineTotalBalance, Is.EqualTo(result.LineTotalBalance));
    }


    [Test]
    public void DeveCriarModeloXmlComErroInformado()
    {
        // No repository is needed here, because the contract and line models are passed in
        // directly along with the error buffer.
        var linha = _helper.CriaPlacasLoja();
        var contratoModelo = _helper.CriaMsrImportContractViewModel();
        var linhaModelo = _helper.CriaMsrImportContractLineViewModel();
        var error = new StringBuilder();
        var sut = _helper.CriaServico();

        var result = sut.CreateMsrImportXmlViewModelWithError(linha, contratoModelo, linhaModelo, error);

        Assert.That(result, Is.Not.Null);
    }

    [Test]
    public void DeveCriarModeloXmlComErroInformadoEContratoModeloNull()
    {
        var linha = _helper.CriaPlacasLoja();
        // A missing contract must still yield a model. The null-forgiving operator below only
        // silences the compiler's nullability warning and does not change the value passed.
        MsrImportContractViewModel? contratoModelo = null;
        var linhaModelo = _helper.CriaMsrImportContractLineViewModel();
        var error = new StringBuilder();
        var sut = _helper.CriaServico();

        var result = sut.CreateMsrImportXmlViewModelWithError(linha, contratoModelo!, linhaModelo, error);

        Assert.That(result, Is.Not.Null);
    }

    [Test]
    public void DeveCriarModeloXmlComErroInformadoELinhaModeloNula()
    {
        var linha = _helper.CriaPlacasLoja();
        var contratoModelo = _helper.CriaMsrImportContractViewModel();
        // Same as the null-contract case, but for the line model: a null line must also still
        // produce an error model.
        MsrImportContractLineViewModel? linhaModelo = null;
        var error = new StringBuilder();
        var sut = _helper.CriaServico();

        var result = sut.CreateMsrImportXmlViewModelWithError(linha, contratoModelo, linhaModelo!, error);

        Assert.That(result, Is.Not.Null);
    }

    [Test]
    public void DeveCriarModeloXml()
    {
        // Builds a stored import line and converts it back into an XML model.
        var linha = _helper.CriaLinhaDaImportacao();
        var sut = _helper.CriaServico();

        var result = sut.CreateMeasurementImportXmlViewModel(linha);

        Assert.That(result, Is.Not.Null);
        // Every field checked here must be copied one to one from the import line, including
        // Quantity and Value, which the plate-based models above do not check.
        Assert.That(linha.ContractId, Is.EqualTo(result.ContractId));
        Assert.That(linha.CardCode, Is.EqualTo(result.CardCode));
        Assert.That(linha.ContractLineId, Is.EqualTo(result.ContractLineId));
        Assert.That(linha.QuantityBalance, Is.EqualTo(result.QuantityBalance));
        Assert.That(linha.LineTotalBalance, Is.EqualTo(result.LineTotalBalance));
        Assert.That(linha.ItemCode, Is.EqualTo(result.ItemCode));
        Assert.That(linha.Quantity, Is.EqualTo(result.Quantity));
        Assert.That(linha.Value, Is.EqualTo(result.Value));
    }

    [Test]
    public void DeveCriarArquivo()
    {
        var medicaoDeImportacao = _helper.CriaMedicaoDeImportacao();
        var sut = _helper.CriaServico();

        // The helper's import measurement carries a readable archive, so CreateArchive is expected
        // to return an object.
        var result = sut.CreateArchive(medicaoDeImportacao);

        Assert.That(result, Is.Not.Null);
    }

    [Test]
    public void DeveGerarErroAoCriarArquivoInvalidoNulo()
    {
        var sut = _helper.CriaServico();
        var medicaoDeImportacao = _helper.CriaMedicaoDeImportacao();
        // A null archive must be rejected before any reading. Throws.TypeOf requires exactly
        // Exception, so a subclass such as ArgumentNullException would fail this test.
        medicaoDeImportacao.Archive = null;

        // The expected message goes through the same i18n extension, so the comparison is made
        // against localized text.
        Assert.That(() => sut.CreateArchive(medicaoDeImportacao), Throws.TypeOf<Exception>().With.Message.EqualTo("Arquivo não informado".i18n()));
    }

    [Test]
    public void DeveGerarErroAoCriarArquivoInvalidoSemConteudo()
    {
        var sut = _helper.CriaServico();
        var medicaoDeImportacao = _helper.CriaMedicaoDeImportacao();
        // An empty stream is present but has no content. It must be refused with a different
        // message from the null case above.
        medicaoDeImportacao.Archive = new MemoryStream();

        Assert.That(() => sut.CreateArchive(medicaoDeImportacao), Throws.TypeOf<Exception>().With.Message.EqualTo("Arquivo inválido".i18n()));
    }

    [Test]
    public void DeveCriarLinhaDaMedicaoDeImportacao()
    {
        var medicaoXml = _helper.CriaViewModelDeXml();
        var numeroDaLinha = 1;
        var sut = _helper.CriaServico();

        // Line number 1 is passed along with the XML model. The tests only check that a line is
        // built, not how the number is used.
        var result = sut.CreateMeasurementImportLine(medicaoXml, numeroDaLinha);

        Assert.That(result, Is.Not.Null);
    }

    [Test]
    public void DeveCriarLinhaDaMedicaoDeImportacaoComStatusImportado()
    {
        var medicaoXml = _helper.CriaViewModelDeXml();
        var numeroDaLinha = 1;
        var sut = _helper.CriaServico();

        var result = sut.CreateMeasurementImportLine(medicaoXml, numeroDaLinha);

        // A line built from a valid XML model must start out in the Imported status.
        Assert.That(MeasurementImportStatusEnum.Imported, Is.EqualTo(result.StatusEnum));
    }

    [Test]
    public void DeveCriarLinhaDaMedicao()
    {
        // The test uses the real current time, so the expected date moves with the day it runs on.
        var hoje = DateTime.Now;
        var vencimentoParceiro = new DateTime(2023, 2, 10);
        var proximoMes = hoje.AddMonths(1);
        // Only the day of the partner's due date is used, placed in the month after today.
        // AddMonths(1) moves December into January of the next year, so the year comes from
        // proximoMes as well. The expected date keeps no time of day.
        var dataEsperada = new DateTime(proximoMes.Year, proximoMes.Month, vencimentoParceiro.Day);
        var sut = _helper.CriaServico();

        // GetDueDate returns its result through the out parameter.
        sut.GetDueDate(hoje, vencimentoParceiro, out var dataDeVencimento);

        Assert.That(dataEsperada, Is.EqualTo(dataDeVencimento));
    }

    [Test]
    public void DeveCriaHistoricoDaLinhaDaMedicaoDeImportacao()
    {
        var mensagemDeErro = "Teste de Histórico";
        var sut = _helper.CriaServico();

        // A history entry built from a message must keep that text unchanged in Hist and be tagged
        // with the measurement import source.
        var result = sut.CreateMeasurementImportLineHist(mensagemDeErro);

        Assert.That(result, Is.Not.Null);
        Assert.That(mensagemDeErro, Is.EqualTo(result.Hist));
        Assert.That(HistSourceEnum.MeasurementImport, Is.EqualTo(result.SourceEnum));
    }

    [Test]
    public void DeveSalvarArquivoEmDiretorio()
    {
        // The file name passes through i18n before the path is combined. The expected path
        // therefore uses the localized name that the service is expected to write.
        const string nomeDoArquivo = "Gerador de Medições.xml";
        var enderecoDoArquivo = Path.GetTempPath();
        var enderecoENomeDoArquivo = Path.Combine(enderecoDoArquivo, nomeDoArquivo.i18n());
        // A real DirectoryHelper replaces the directory dependency, so this test writes an actual
        // file to the system temp folder and leaves it there.
        var sut = _helper.CriaServico(directoryMock: new DirectoryHelper());

        sut.SaveXmlInDirectory(enderecoDoArquivo);

        // Success is checked only by the file existing on disk. Its content is not inspected.
        Assert.That(File.Exists(enderecoENomeDoArquivo), Is.True);
    }

    [Test]
    public void DeveRetornarVerdadeiroAoValidarContratoModelo()
    {
        var contratoModelo = _helper.CriaMsrImportContractViewModel();
        // Fixed partner tax number shared by the validation tests below. None of them inspects the
        // error buffer; they only check the boolean result.
        var cnpjParceiro = "87586584000107";
        var erro = new StringBuilder();
        var sut = _helper.CriaServico();

        var result = sut.IsValidContractVm(contratoModelo, cnpjParceiro, erro);

        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarFalsoSeContratoModeloForNulo()
    {
        MsrImportContractViewModel? contratoModelo = null;
        var cnpjParceiro = "87586584000107";
        var erro = new StringBuilder();
        var sut = _helper.CriaServico();

        // A null contract model must yield false, not an exception.
        var result = sut.IsValidContractVm(contratoModelo, cnpjParceiro, erro);

        Assert.That(result, Is.False);
    }

    [Test]
    [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
    [TestCase(null)]
    [TestCase("")]
    public void DeveRetornarFalsoSeCodigoDoParceiroDoContratoModeloForInvalido(string codigoParceiro)
    {
        var contratoModelo = _helper.CriaMsrImportContractViewModel();
        var cnpjParceiro = "87586584000107";
        var erro = new StringBuilder();
        // Both null and empty card codes must make the contract model invalid. The rest of the
        // helper model stays valid, so only this field decides the result.
        contratoModelo.CardCode = codigoParceiro;
        var sut = _helper.CriaServico();

        var result = sut.IsValidContractVm(contratoModelo, cnpjParceiro, erro);

        Assert.That(result, Is.False);
    }

    [Test]
    public void DeveRetornarVerdadeiroAoValidarLinhaModelo()
    {
        var linhaModelo = _helper.CriaMsrImportContractLineViewModel();
        var contratoId = 1;
        var cnpjParceiro = "87586584000107";
        var itemPadrao = "I0001";
        var erro = new StringBuilder();
        var sut = _helper.CriaServico();

        // With the helper line model, contract id 1, the partner number and default item I0001,
        // every line check must pass.
        var result = sut.IsValidContractLineVm(linhaModelo, contratoId, cnpjParceiro, itemPadrao, erro);

        Assert.That(result, Is.True);
    }

    [Test]
    public void DeveRetornarFalsoSeLinhaModeloForNula()
    {
        MsrImportContractLineViewModel? linhaModelo = null;
        var contratoId = 1;
        var cnpjParceiro = "87586584000107";
        var itemPadrao = "I0001";
        var erro = new StringBuilder();
        var sut = _helper.CriaServico();

        // A null line model must yield false, not an exception.
        var result = sut.IsValidContractLineVm(linhaModelo, contratoId, cnpjParceiro, itemPadrao, erro);

        Assert.That(result, Is.False);
    }

    [Test]
    [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
    [TestCase(null)]
    [TestCase("")]
    public void DeveRetornarFalsoSeItemPadraoDaLinhaModeloForInvalido(string codigoDoItem)
    {
        var linhaModelo = _helper.CriaMsrImportContractLineViewModel();
        var contratoId = 1;
        var cnpjParceiro = "87586584000107";
        var itemPadrao = "I0001";
        var erro = new StringBuilder();
        // A missing or empty item code makes the line invalid even though itemPadrao itself is
        // set.
        linhaModelo.ItemCode = codigoDoItem;
        var sut = _helper.CriaServico();

        var result = sut.IsValidContractLineVm(linhaModelo, contratoId, cnpjParceiro, itemPadrao, erro);

        Assert.That(result, Is.False);
    }

    [Test]
    [TestCase(0)]
    [TestCase(-1)]
    public void DeveRetornarFalsoSeSaldoQuantidadeDaLinhaModeloForMenorOuIgualAZero(decimal saldoQuantidade)
    {
        var linhaModelo = _helper.CriaMsrImportContractLineViewModel();
        var contratoId = 1;
        var cnpjParceiro = "87586584000107";
        var itemPadrao = "I0001";
        var erro = new StringBuilder();
        // The cases 0 and -1 cover the boundary: a quantity balance must be strictly greater than
        // zero.
        linhaModelo.QuantityBalance = saldoQuantidade;
        var sut = _helper.CriaServico();

        var result = sut.IsValidContractLineVm(linhaModelo, contratoId, cnpjParceiro, itemPadrao, erro);

        Assert.That(result, Is.False);
    }

    [Test]
    [TestCase(0)]
    [TestCase(-1)]
    public void DeveRetornarFalsoSeSaldoValorDaLinhaModeloForMenorOuIgualAZero(decimal saldoValor)
    {
        var linhaModelo = _helper.CriaMsrImportContractLineViewModel();
        var contratoId = 1;
        var cnpjParceiro = "87586584000107";
        var itemPadrao = "I0001";
        var erro = new StringBuilder();
        // The same strict greater-than-zero rule, applied to the value balance.
        linhaModelo.LineTotalBalance = saldoValor;
        var sut = _helper.CriaServico();

        var result = sut.IsValidContractLineVm(linhaModelo, contratoId, cnpjParceiro, itemPadrao, erro);

        Assert.That(result, Is.False);
    }

    [Test]
    public void NaoDeveRetornarErroAoValidarLinhaDeImportacaoAoEditar()
    {
        var linhaImportacao = _helper.CriaLinhaDaImportacaoComStatusErro();
        var sut = _helper.CriaServico();

        // The helper's line in error status, with no linked measurement, is the only state the
        // update check accepts in these tests.
        Assert.DoesNotThrow(() => sut.ValidMsrImportLineBeforeUpdate(linhaImportacao));
    }

    [Test]
    public void DeveRetornarErroSeLinhaDeImportacaoForNulaAoEditar()
    {
        MeasurementImportLine? linhaImportacao = null;
        var sut = _helper.CriaServico();

        // A null line must throw the "not found" message instead of a NullReferenceException.
        Assert.That(() => sut.ValidMsrImportLineBeforeUpdate(linhaImportacao), Throws.TypeOf<Exception>().With.Message.EqualTo("Linha da importação não encontrada".i18n()));
    }

    [Test]
    [TestCase(MeasurementImportStatusEnum.None)]
    [TestCase(MeasurementImportStatusEnum.WaintingImportation)]
    [TestCase(MeasurementImportStatusEnum.Imported)]
    public void DeveRetornarErroSeLinhaDeImportacaoNaoPossuirStatusDeErroAoEditar(MeasurementImportStatusEnum status)
    {
        var linhaImportacao = _helper.CriaLinhaDaImportacaoComStatusErro();
        // Every status other than the error status must be refused. Each case changes only the
        // status, so this check alone causes the throw.
        linhaImportacao.StatusEnum = status;
        var sut = _helper.CriaServico();

        Assert.That(() => sut.ValidMsrImportLineBeforeUpdate(linhaImportacao), Throws.TypeOf<Exception>().With.Message.EqualTo("Possível atualizar somente registros com erro.".i18n()));
    }

    [Test]
    public void DeveRetornarErroSeLinhaDeImportacaoPossuirMedicaoVinculadaAoEditar()
    {
        var linhaImportacao = _helper.CriaLinhaDaImportacaoComStatusErro();
        // The status stays at error, so the error-status check passes. Setting any measurement id
        // (here 1) must then trigger the linked-measurement refusal.
        linhaImportacao.MeasurementId = 1;
        var sut = _helper.CriaServico();

        Assert.That(() => sut.ValidMsrImportLineBeforeUpdate(linhaImportacao), Throws.TypeOf<Exception>().With.Message.EqualTo("Registro já possui medição vinculada.".i18n()));
    }

    [Test]
    public void NaoDeveGerarErroAoValidarContratoELinhas()
    {
        // The helper's contract, contract line and XML model together form a case that passes
        // every check in ValidContractAndLines. Each negative test below changes exactly one of
        // them.
        var contrato = _helper.CriaContrato();
        var linha = _helper.CriaLinhaDoContrato();
        var modeloXml = _helper.CriaViewModelDeXml();
        var sut = _helper.CriaServico();

        Assert.DoesNotThrow(() => sut.ValidContractAndLines(contrato, linha, modeloXml));
    }

    [Test]
    public void DeveGerarErroAoValidarContratoELinhasSeContratoForNulo()
    {
        var contrato = _helper.CriaContrato();
        var linha = _helper.CriaLinhaDoContrato();
        var modeloXml = _helper.CriaViewModelDeXml();
        // The message must name the contract number taken from the XML model, because there is no
        // contract object to read it from.
        contrato = null;
        var sut = _helper.CriaServico();

        Assert.That(() => sut.ValidContractAndLines(contrato, linha, modeloXml), Throws.TypeOf<Exception>().With.Message.EqualTo("Não encontrado contrato Nº [{0}]".i18n(modeloXml.ContractId)));
    }

    [Test]
    public void DeveGerarErroAoValidarContratoELinhasSeLinhaForNula()
    {
        var contrato = _helper.CriaContrato();
        var linha = _helper.CriaLinhaDoContrato();
        var modeloXml = _helper.CriaViewModelDeXml();
        // The missing-line message uses ContractLineId from the XML model, not the contract id.
        linha = null;
        var sut = _helper.CriaServico();

        Assert.That(() => sut.ValidContractAndLines(contrato, linha, modeloXml), Throws.TypeOf<Exception>().With.Message.EqualTo("Não encontrada linha do contrato Nº [{0}]".i18n(modeloXml.ContractLineId)));
    }

    [Test]
    public void DeveGerarErroAoValidarContratoELinhasSeLinhaNaoPossuirSaldoSuficiente()
    {
        var contrato = _helper.CriaContrato();
        var linha = _helper.CriaLinhaDoContrato();
        var modeloXml = _helper.CriaViewModelDeXml();
        // A value balance of zero counts as insufficient. The message names the item code, item
        // name and contract id from the XML model.
        linha.LineTotalBalance = 0;
        var sut = _helper.CriaServico();

        Assert.That(() => sut.ValidContractAndLines(contrato, linha, modeloXml), Throws.TypeOf<Exception>().With.Message.EqualTo("Não há saldo suficiente para o item [{0}]-[{1}], contrato Nº [{2}]"
                                                                         .i18n(modeloXml.ItemCode, modeloXml.ItemName, modeloXml.ContractId)));
    }

    [Test]
    [TestCase(DisagreementContractTypeEnum.Conclusion)]
    [TestCase(DisagreementContractTypeEnum.Total)]
    public void DeveGerarErroAoValidarContratoELinhasSeLinhaEstiverDistratada(DisagreementContractTypeEnum status)
    {
        var contrato = _helper.CriaContrato();
        var linha = _helper.CriaLinhaDoContrato();
        var modeloXml = _helper.CriaViewModelDeXml();
        // Both Conclusion and Total disagreements block the line. Any other disagreement status is
        // not tested here.
        linha.DisagreedStatusEnum = status;
        var sut = _helper.CriaServico();

        Assert.That(() => sut.ValidContractAndLines(contrato, linha, modeloXml), Throws.TypeOf<Exception>().With.Message.EqualTo("Item [{0}]-[{1}] possui distrato total ou de conclusão. Contrato Nº [{2}]"
                                                                         .i18n(modeloXml.ItemCode, modeloXml.ItemName, modeloXml.ContractId)));
    }

    [Test]
    [TestCase(BillingTypeEnum.None)]
    [TestCase(BillingTypeEnum.Installment)]
    [TestCase(BillingTypeEnum.Recurrence)]
    [TestCase(BillingTypeEnum.Calculation)]
    [TestCase(BillingTypeEnum.MeasuredInstallment)]
    public void DeveGerarErroAoValidarContratoELinhasSeLinhaNaoForFaturadaPorMedicao(BillingTypeEnum billingTypeEnum)
    {
        var contrato = _helper.CriaContrato();
        var linha = _helper.CriaLinhaDoContrato();
        var modeloXml = _helper.CriaViewModelDeXml();
        // All five billing types listed are refused. The helper's valid line must therefore use a
        // billing type outside this list.
        linha.BillingTypeEnum = billingTypeEnum;
        var sut = _helper.CriaServico();

        Assert.That(() => sut.ValidContractAndLines(contrato, linha, modeloXml), Throws.TypeOf<Exception>().With.Message.EqualTo("Item [{0}]-[{1}] não possui faturamento por medição. Contrato Nº [{2}]"
                                                                         .i18n(modeloXml.ItemCode, modeloXml.ItemName, modeloXml.ContractId)));
    }

    [Test]
    [TestCase(MeasurementByEnum.ByQuantity)]
    [TestCase(MeasurementByEnum.ByPercent)]
    public void DeveGerarErroAoValidarContratoELinhasSeLinhaNaoForMedidaPorValor(MeasurementByEnum msrBy)
    {
        var contrato = _helper.CriaContrato();
        var linha = _helper.CriaLinhaDoContrato();
        var modeloXml = _helper.CriaViewModelDeXml();
        // Quantity and percent measurement are both refused, so only value-based measurement
        // passes this check.
        linha.MeasurementByEnum = msrBy;
        var sut = _helper.CriaServico();

        Assert.That(() => sut.ValidContractAndLines(contrato, linha, modeloXml), Throws.TypeOf<Exception>().With.Message.EqualTo("Item [{0}]-[{1}] não é medido por valor. Contrato Nº [{2}]"
                                                                         .i18n(modeloXml.ItemCode, modeloXml.ItemName, modeloXml.ContractId)));
    }
}
