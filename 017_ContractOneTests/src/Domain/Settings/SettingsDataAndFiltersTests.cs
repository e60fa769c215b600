/*
 * Tests for the settings data models, their expression-based filters, enum descriptions,
 * PayloadStorageConfig and PurchaseTaxModelUser validation. A reflection test sets every public
 * read-write property of each listed model to a value from CriarValor and reads it back, so a
 * property of an unsupported type fails that case. Filter tests compile each returned expression
 * into a delegate and run it against in-memory instances, some with matching keys and some
 * without. The Validate tests depend on the flag set through Verify.SetIsBrCompany, and each of
 * them sets that flag first.
 */
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.Settings.DocumentExpressions;
using ContractOne.Domain.Settings.DocumentNumberSeries;
using ContractOne.Domain.Settings.Exceptions;
using ContractOne.Domain.Settings.TaxModelUsers;
using ContractOne.Common.Verifications;
using NUnit.Framework;
using System.ComponentModel;
using System.Reflection;
using SL = ContractOne.Domain.ServiceLayer;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;

namespace ContractOne.Tests.Domain.Settings;

[TestFixture]
public class SettingsDataAndFiltersTests
{
    /// <summary>
    /// Both values equal the literals 7 and 9 used elsewhere in the filter tests, so mixing these
    /// fields with the literals still produces matching cases.
    /// </summary>
    private readonly int _companySouceId = 7;
    private readonly int _usageId = 9;

    [TestCase(typeof(Setting))]
    [TestCase(typeof(CompanySource))]
    [TestCase(typeof(CompanySourceBplIdDto))]
    [TestCase(typeof(CompanySourceCredentialDto))]
    [TestCase(typeof(OrderDocumentNumberSerie))]
    [TestCase(typeof(TaxModelUser))]
    [TestCase(typeof(PurchaseTaxModelUser))]
    [TestCase(typeof(SettingStartupDto))]
    [TestCase(typeof(SettingContractMenuDto))]
    public void Propriedades_DeveManterValoresAtribuidos_QuandoModeloForPreenchido(Type tipoModelo)
    {
        // Activator.CreateInstance needs a public parameterless constructor; a model without one
        // throws here and fails its case.
        var instance = Activator.CreateInstance(tipoModelo)!;

        var properties = tipoModelo
            .GetProperties(BindingFlags.Instance | BindingFlags.Public)
            .Where(x => x.CanRead && x.CanWrite)
            .ToList();

        var result = new Dictionary<PropertyInfo, object?>();

        foreach (var property in properties)
        {
            // A property type that CriarValor does not handle throws NotSupportedException, so a
            // new model property of another type must be added to CriarValor first.
            var value = CriarValor(property.PropertyType);
            property.SetValue(instance, value);

            result[property] = property.GetValue(instance);
        }

        Assert.That(result, Has.Count.EqualTo(properties.Count));

        // Each read-back value is compared with a freshly built one, which works because
        // CriarValor returns equal values for the same type; for ServiceLayerUserCredentials this
        // passes only if its Equals compares by value, not by reference.
        Assert.That(
            result.All(x =>
                Equals(x.Value, CriarValor(x.Key.PropertyType))),
            Is.True);
    }

    [Test]
    public void GetById_DeveRetornarVerdadeiro_QuandoIdentificadorForIgual()
    {
        // Compile turns the returned expression into a delegate so it can be evaluated directly;
        // Id 7 must match and Id 8 must not.
        var sut = CompanySourceFilter.GetById(7).Compile();

        var result = sut(new CompanySource { Id = 7 });

        Assert.That(result, Is.True);

        Assert.That(sut(new CompanySource { Id = 8 }), Is.False);
    }

    [Test]
    public void GetSerieByCompanySourceAndUsage_DeveRetornarVerdadeiro_QuandoEmpresaEUtilizacaoForemIguais()
    {
        var sut = OrderDocumentNumberSerieFilter.GetSerieByCompanySourceAndUsage(_companySouceId, _usageId).Compile();

        // Company 7 with usage 9 matches; the negative case keeps the company and changes only the
        // usage to 8, so the filter must check both.
        var result = sut(new OrderDocumentNumberSerie { CompanyId = _companySouceId, UsageId = 9 });

        Assert.That(result, Is.True);

        Assert.That(sut(new OrderDocumentNumberSerie { CompanyId = 7, UsageId = 8 }), Is.False);
    }

    [Test]
    public void GetById_DeveRetornarResultadoEsperado_QuandoSeriePossuirOuNaoIdentificadorInformado()
    {
        var sut = OrderDocumentNumberSerieFilter.GetById(7).Compile();

        var result = sut(new OrderDocumentNumberSerie { Id = 7 });

        Assert.That(result, Is.True);

        Assert.That(sut(new OrderDocumentNumberSerie { Id = 8 }), Is.False);
    }

    [TestCase(true)]
    [TestCase(false)]
    public void GetByCompanySourceIdAndUsageId_DeveFiltrarModeloFiscal_QuandoDadosForemInformados(bool purchase)
    {
        // The purchase delegate is built only for the true case; the tax model delegate is built
        // in both cases but used only when purchase is false.
        var sutPurchase = purchase ? PurchaseTaxModelUserFilter.GetByCompanySourceIdAndUsageId(_companySouceId, _usageId).Compile() : null;
        var sutTaxModel = TaxModelUserFilter.GetByCompanySourceIdAndUsageId(7, 9).Compile();

        var result = purchase 
            ? sutPurchase!(new PurchaseTaxModelUser { CompanyId = 7, SapUseId = 9 })
            : sutTaxModel(new TaxModelUser { CompanyId = 7, SapUseId = 9 });

        Assert.That(result, Is.True);
    }

    [TestCase(true)]
    [TestCase(false)]
    public void GetById_DeveRetornarFalso_QuandoIdentificadorDoModeloFiscalForDiferente(bool purchase)
    {
        var sutPurchase = purchase ? PurchaseTaxModelUserFilter.GetById(7).Compile() : null;
        var sutTaxModel = TaxModelUserFilter.GetById(7).Compile();

        var result = purchase ? sutPurchase!(new PurchaseTaxModelUser { Id = 8 }) : sutTaxModel(new TaxModelUser { Id = 8 });

        Assert.That(result, Is.False);
    }

    [TestCase(true)]
    [TestCase(false)]
    public void GetById_DeveRetornarVerdadeiro_QuandoIdentificadorDoModeloFiscalForIgual(bool purchase)
    {
        var sutPurchase = purchase ? PurchaseTaxModelUserFilter.GetById(7).Compile() : null;
        var sutTaxModel = TaxModelUserFilter.GetById(7).Compile();

        var result = purchase ? sutPurchase!(new PurchaseTaxModelUser { Id = 7 }) : sutTaxModel(new TaxModelUser { Id = 7 });

        Assert.That(result, Is.True);
    }

    [TestCase(true)]
    [TestCase(false)]
    public void GetByCompanySourceIdAndUsageId_DeveRetornarFalso_QuandoDadosDoModeloFiscalForemDiferentes(bool purchase)
    {
        var sutPurchase = purchase ? PurchaseTaxModelUserFilter.GetByCompanySourceIdAndUsageId(_companySouceId, _usageId).Compile() : null;
        var sutTaxModel = TaxModelUserFilter.GetByCompanySourceIdAndUsageId(_companySouceId, _usageId).Compile();

        // The purchase case changes only CompanyId and the tax model case changes only SapUseId,
        // so between them both halves of the match are exercised.
        var result = purchase 
            ? sutPurchase!(new PurchaseTaxModelUser { CompanyId = 8, SapUseId = 9 })
            : sutTaxModel(new TaxModelUser { CompanyId = 7, SapUseId = 8 });

        Assert.That(result, Is.False);
    }

    [TestCase(DocumentExpressionLineSourceEnum.None, "Não Definido")]
    [TestCase(DocumentExpressionLineSourceEnum.ProductCharge, "Encargo de Produto")]
    [TestCase(DocumentExpressionLineSourceEnum.ContractLine, "Linha do Contrato")]
    [TestCase(DocumentExpressionLineTypeEnum.None, "Não Definido")]
    [TestCase(DocumentExpressionLineTypeEnum.Value, "Valor")]
    [TestCase(DocumentExpressionLineTypeEnum.Summation, "Somatório")]
    public void Enum_DevePossuirDescricao_QuandoValorForDefinido(Enum sut, string descricaoEsperada)
    {
        // Each enum value maps to a field of the same name; a missing field or attribute yields
        // null through the conditional accesses, so the equality fails instead of throwing.
        var field = sut.GetType().GetField(sut.ToString());
        var result = field?.GetCustomAttribute<DescriptionAttribute>()?.Description;

        Assert.That(result, Is.EqualTo(descricaoEsperada));
    }

    [Test]
    public void PayloadStorageConfig_DeveCriarConfiguracao_QuandoNaoForNecessarioSalvarPayload()
    {
        // With saving off, a null path is accepted and stored as null.
        var result = new PayloadStorageConfig(
            saveServiceLayerPayload: false,
            serviceLayerPayloadPath: null,
            useServiceLayer: true);

        Assert.That(result.ShouldSaveServiceLayerPayload, Is.False);
        Assert.That(result.UseServiceLayer, Is.True);
        Assert.That(result.ServiceLayerPayloadPath, Is.Null);
    }

    [Test]
    public void PayloadStorageConfig_DeveCriarConfiguracao_QuandoDiretorioExistir()
    {
        var result = new PayloadStorageConfig(
            saveServiceLayerPayload: true,
            serviceLayerPayloadPath: Path.GetTempPath(),
            useServiceLayer: true);

        Assert.That(result.ShouldSaveServiceLayerPayload, Is.True);
        Assert.That(result.ServiceLayerPayloadPath, Is.EqualTo(Path.GetTempPath()));
    }

    [Test]
    public void UseServiceLayer_DeveAtualizarConfiguracao_QuandoNovoValorForInformado()
    {
        // Starting from false makes the later assignment to true observable as a change.
        var config = new PayloadStorageConfig(
            saveServiceLayerPayload: false,
            serviceLayerPayloadPath: null,
            useServiceLayer: false);

        config.UseServiceLayer = true;

        var result = config.UseServiceLayer;
        Assert.That(result, Is.True);
    }

    [Test]
    public void PayloadStorageConfig_DeveLancarExcecao_QuandoDiretorioNaoForInformado()
    {
        TestDelegate sut = () =>
            new PayloadStorageConfig(
                saveServiceLayerPayload: true,
                serviceLayerPayloadPath: string.Empty,
                useServiceLayer: true);

        // Assert.Catch accepts any exception type, including derived ones, so this only requires
        // that an empty path is rejected when saving is enabled.
        var result = Assert.Catch(sut);

        Assert.That(result, Is.Not.Null);
    }

    [Test]
    public void PayloadStorageConfig_DeveLancarExcecao_QuandoDiretorioNaoExistir()
    {
        // A random GUID folder under the temp directory is practically certain not to exist, so
        // construction must reject it when saving is on.
        TestDelegate sut = () =>
            new PayloadStorageConfig(
                saveServiceLayerPayload: true,
                serviceLayerPayloadPath: Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()),
                useServiceLayer: true);

        var result = Assert.Catch(sut);

        Assert.That(result, Is.Not.Null);
    }
    
    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoModeloDeCompraForValido()
    {
        // The flag is set through the type rather than an instance, so each Validate test sets it
        // first instead of relying on the value another test left.
        Verify.SetIsBrCompany(isBrCompany: true);
        var sut = new PurchaseTaxModelUser { SapUseId = 1, SeqCode = 1 };

        Assert.DoesNotThrow(() => sut.Validate());
        Assert.That(sut.SeqCode, Is.EqualTo((short)1));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoEmpresaBrasileiraNaoPossuirUtilizacao()
    {
        Verify.SetIsBrCompany(isBrCompany: true);
        var sut = new PurchaseTaxModelUser { SapUseId = 0, SeqCode = 1 };

        // Assert.Throws<Exception> requires exactly System.Exception, so a derived exception type
        // thrown by Validate would fail this test.
        var result = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(result.Message, Does.Contain("Utilização"));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoModeloDeCompraNaoPossuirSequencia()
    {
        Verify.SetIsBrCompany(isBrCompany: false);
        var sut = new PurchaseTaxModelUser { SapUseId = 1, SeqCode = 0 };

        // SapUseId is set here, so only the zero SeqCode can cause the failure, and the message
        // must mention the sequence.
        var result = Assert.Throws<Exception>(() => sut.Validate());

        Assert.That(result.Message, Does.Contain("Sequência"));
    }

    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoEmpresaNaoBrasileiraNaoPossuirUtilizacao()
    {
        Verify.SetIsBrCompany(isBrCompany: false);
        var sut = new PurchaseTaxModelUser { SapUseId = 0, SeqCode = 1 };

        // With the flag false, a zero SapUseId passes and Validate leaves it at zero.
        Assert.DoesNotThrow(() => sut.Validate());

        var result = sut.SapUseId;
        Assert.That(result, Is.EqualTo(0));
    }
    
    /// <summary>
    /// Returns a fixed value per type, so two calls for the same type give equal results; the
    /// property test relies on this to compare set and read-back values.
    /// </summary>
    private static object CriarValor(Type type)
    {
        if (type == typeof(string))
            return "valor";

        if (type == typeof(bool))
            return true;

        if (type == typeof(int))
            return 7;

        if (type == typeof(short))
            return (short)7;

        if (type == typeof(decimal))
            return 7.5m;

        if (type == typeof(SL.ValueObjects.ServiceLayerUserCredentials))
            return new SL.ValueObjects.ServiceLayerUserCredentials("usuario", "senha");

        // A nullable property takes its underlying type's value (Setting's bool? flag).
        if (Nullable.GetUnderlyingType(type) is { } tipoBase)
            return CriarValor(tipoBase);

        throw new NotSupportedException($"Tipo não suportado: {type.Name}");
    }
}
