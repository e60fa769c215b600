using System;
using System.Linq;
using System.Reflection;

using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;

using LinqToDB.Mapping;

using NUnit.Framework;

using ColumnAttribute = LinqToDB.Mapping.ColumnAttribute;

namespace ContractOne.Tests.Domain.Contracts.Classifications;

/// <summary>
/// Tests for the classification record: defaults, stored values, the accounting-type number and its
/// enum in both directions, and the linq2db table and column mapping.
/// </summary>
[TestFixture]
public class ClassificationTests
{
    [Test]
    public void Construtor_DeveInicializarPropriedadesComValoresPadrao_QuandoClassificacaoForCriada()
    {
        /*
            Entrada: Nenhum parâmetro externo; a instância é criada através do construtor padrão.
            Esperado:
                - Id é 0.
                - Name é null.
                - TypeId é 0.
                - AllowInsertSalesOrderToDelivery é false.
                - AllowBillingByC1 é false.
                - AllowFutureDeliveyInvoice é false.
                - AllowLinkedProduct é false.
                - NotConsiderInTheCashFlow é false.
                - ClassificationProvisionType é 0.
                - AccountingType é 0.
                - AccountingTypeEnum retorna AccountingTypeEnum.Both.
                - AccountingMeasurement é false.
                - NotCreateSalesOrder é false.
                - AllowIndividualizedIrrfcalculation é false.
                - UseMarketingDocNumbering é false.
                - BaseReductionLimitValue é 0.
                - BaseReductionValue é 0.
        */
        // Arrange + Act
        var sut = new Classification();

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.Name, Is.Null);
            Assert.That(sut.TypeId, Is.Zero);
            Assert.That(sut.AllowInsertSalesOrderToDelivery, Is.False);
            Assert.That(sut.AllowBillingByC1, Is.False);
            Assert.That(sut.AllowFutureDeliveyInvoice, Is.False);
            Assert.That(sut.AllowLinkedProduct, Is.False);
            Assert.That(sut.NotConsiderInTheCashFlow, Is.False);
            Assert.That(sut.ClassificationProvisionType, Is.Zero);
            Assert.That(sut.AccountingType, Is.Zero);
            // With AccountingType at its default 0, the enum view reads Both, so Both has to stay
            // the member whose value is 0.
            Assert.That(sut.AccountingTypeEnum, Is.EqualTo(AccountingTypeEnum.Both));
            Assert.That(sut.AccountingMeasurement, Is.False);
            Assert.That(sut.NotCreateSalesOrder, Is.False);
            Assert.That(sut.AllowIndividualizedIrrfcalculation, Is.False);
            Assert.That(sut.UseMarketingDocNumbering, Is.False);
            Assert.That(sut.BaseReductionLimitValue, Is.Zero);
            Assert.That(sut.BaseReductionValue, Is.Zero);
        });
    }

    /// <summary>
    /// Every settable property gets a value different from its default, so a setter that drops or
    /// swaps a value shows up as a failed assertion.
    /// </summary>
    [Test]
    public void Propriedades_DeveArmazenarERecuperarValoresComSucesso_QuandoDefinidas()
    {
        /*
            Entrada:
                - Id: 10.
                - Name: "Locação".
                - TypeId: 2.
                - AllowInsertSalesOrderToDelivery: true.
                - AllowBillingByC1: true.
                - AllowFutureDeliveyInvoice: true.
                - AllowLinkedProduct: true.
                - NotConsiderInTheCashFlow: true.
                - ClassificationProvisionType: 3.
                - AccountingType: 1.
                - DistributionTaxWtCode: "WT01".
                - DistributionTaxWtName: "IRRF".
                - AccountingMeasurement: true.
                - AccountMeasurement: "1.1.01".
                - AccountNameMeasurement: "Caixa".
                - AccountingHistory: "Histórico contábil".
                - NotCreateSalesOrder: true.
                - AllowIndividualizedIrrfcalculation: true.
                - UseMarketingDocNumbering: true.
                - BaseReductionLimitValue: 1500.75m.
                - BaseReductionValue: 250.25m.
                - DebitDiscountMeasurement: "3.1.01".
                - DebitDiscountNameMeasurement: "Desconto débito".
                - DiscountCreditMeasurement: "2.1.01".
                - DiscountCreditNameMeasurement: "Desconto crédito".
                - HistoticalMeasurementDiscount: "Histórico desconto".
            Esperado: As propriedades retornam esses mesmos valores.
        */
        // Arrange
        var sut = new Classification();

        // Act
        sut.Id = 10;
        // A non-ASCII name makes sure accented text is kept exactly as it was set.
        sut.Name = "Locação";
        sut.TypeId = 2;
        sut.AllowInsertSalesOrderToDelivery = true;
        sut.AllowBillingByC1 = true;
        sut.AllowFutureDeliveyInvoice = true;
        sut.AllowLinkedProduct = true;
        sut.NotConsiderInTheCashFlow = true;
        sut.ClassificationProvisionType = 3;
        sut.AccountingType = 1;
        sut.DistributionTaxWtCode = "WT01";
        sut.DistributionTaxWtName = "IRRF";
        sut.AccountingMeasurement = true;
        sut.AccountMeasurement = "1.1.01";
        sut.AccountNameMeasurement = "Caixa";
        sut.AccountingHistory = "Histórico contábil";
        sut.NotCreateSalesOrder = true;
        sut.AllowIndividualizedIrrfcalculation = true;
        sut.UseMarketingDocNumbering = true;
        // Values with two decimal places check that decimal amounts keep their fraction, for
        // example 1500.75 stays 1500.75 and is not rounded.
        sut.BaseReductionLimitValue = 1500.75m;
        sut.BaseReductionValue = 250.25m;
        sut.DebitDiscountMeasurement = "3.1.01";
        sut.DebitDiscountNameMeasurement = "Desconto débito";
        sut.DiscountCreditMeasurement = "2.1.01";
        sut.DiscountCreditNameMeasurement = "Desconto crédito";
        sut.HistoticalMeasurementDiscount = "Histórico desconto";

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(10));
            Assert.That(sut.Name, Is.EqualTo("Locação"));
            Assert.That(sut.TypeId, Is.EqualTo(2));
            Assert.That(sut.AllowInsertSalesOrderToDelivery, Is.True);
            Assert.That(sut.AllowBillingByC1, Is.True);
            Assert.That(sut.AllowFutureDeliveyInvoice, Is.True);
            Assert.That(sut.AllowLinkedProduct, Is.True);
            Assert.That(sut.NotConsiderInTheCashFlow, Is.True);
            Assert.That(sut.ClassificationProvisionType, Is.EqualTo(3));
            Assert.That(sut.AccountingType, Is.EqualTo(1));
            Assert.That(sut.DistributionTaxWtCode, Is.EqualTo("WT01"));
            Assert.That(sut.DistributionTaxWtName, Is.EqualTo("IRRF"));
            Assert.That(sut.AccountingMeasurement, Is.True);
            Assert.That(sut.AccountMeasurement, Is.EqualTo("1.1.01"));
            Assert.That(sut.AccountNameMeasurement, Is.EqualTo("Caixa"));
            Assert.That(sut.AccountingHistory, Is.EqualTo("Histórico contábil"));
            Assert.That(sut.NotCreateSalesOrder, Is.True);
            Assert.That(sut.AllowIndividualizedIrrfcalculation, Is.True);
            Assert.That(sut.UseMarketingDocNumbering, Is.True);
            Assert.That(sut.BaseReductionLimitValue, Is.EqualTo(1500.75m));
            Assert.That(sut.BaseReductionValue, Is.EqualTo(250.25m));
            Assert.That(sut.DebitDiscountMeasurement, Is.EqualTo("3.1.01"));
            Assert.That(sut.DebitDiscountNameMeasurement, Is.EqualTo("Desconto débito"));
            Assert.That(sut.DiscountCreditMeasurement, Is.EqualTo("2.1.01"));
            Assert.That(sut.DiscountCreditNameMeasurement, Is.EqualTo("Desconto crédito"));
            Assert.That(sut.HistoticalMeasurementDiscount, Is.EqualTo("Histórico desconto"));
        });
    }

    /// <summary>
    /// Each stored number must read back as its named form: 0 is Both, 1 is Material and 2 is
    /// Service. Renumbering the enum would break stored rows.
    /// </summary>
    [TestCase(0, AccountingTypeEnum.Both)]
    [TestCase(1, AccountingTypeEnum.Material)]
    [TestCase(2, AccountingTypeEnum.Service)]
    public void AccountingTypeEnum_DeveRetornarEnumCorrespondente_QuandoAccountingTypeForDefinido(int accountingType, AccountingTypeEnum esperado)
    {
        /*
            Entrada:
                - AccountingType: 0, 1 ou 2.
            Esperado: AccountingTypeEnum retorna Both, Material e Service, respectivamente.
        */
        // Arrange
        var sut = new Classification
        {
            AccountingType = accountingType
        };

        // Act
        var result = sut.AccountingTypeEnum;

        // Assert
        Assert.That(result, Is.EqualTo(esperado));
    }

    /// <summary>
    /// This is the reverse of the test above. Setting the enum writes the same number back into
    /// AccountingType, so both views always share one stored value.
    /// </summary>
    [TestCase(AccountingTypeEnum.Both, 0)]
    [TestCase(AccountingTypeEnum.Material, 1)]
    [TestCase(AccountingTypeEnum.Service, 2)]
    public void AccountingTypeEnum_DeveAtualizarAccountingType_QuandoEnumForAtribuido(AccountingTypeEnum accountingTypeEnum, int esperado)
    {
        /*
            Entrada:
                - AccountingTypeEnum: Both, Material ou Service.
            Esperado: AccountingType recebe 0, 1 ou 2, respectivamente.
        */
        // Arrange
        var sut = new Classification();

        // Act
        sut.AccountingTypeEnum = accountingTypeEnum;

        // Assert
        Assert.That(sut.AccountingType, Is.EqualTo(esperado));
    }

    /// <summary>
    /// A number outside the named range is cast through unchanged and is never rejected or mapped
    /// to a fallback. Callers have to handle unnamed values themselves.
    /// </summary>
    [Test]
    public void AccountingTypeEnum_DeveRetornarValorNaoMapeado_QuandoAccountingTypeForForaDoEnum()
    {
        /*
            Entrada:
                - AccountingType: 99.
            Esperado: AccountingTypeEnum retorna o próprio valor inteiro convertido para o enum.
        */
        // Arrange
        var sut = new Classification
        {
            AccountingType = 99
        };

        // Act
        var result = sut.AccountingTypeEnum;

        // Assert
        Assert.That((int)result, Is.EqualTo(99));
    }

    /// <summary>
    /// The table name is checked as a literal, so renaming the class does not move the data but
    /// renaming the attribute does.
    /// </summary>
    [Test]
    public void MapeamentoLinqToDB_DeveApontarParaTabelaDeClassificacao_QuandoClasseForInspecionada()
    {
        /*
            Entrada: Type da classe Classification.
            Esperado: A classe possui atributo Table apontando para IV_C1_Classification.
        */
        // Arrange
        var type = typeof(Classification);

        // Act
        var result = type.GetCustomAttribute<TableAttribute>();

        // Assert
        Assert.That(result, Is.Not.Null);
        // This only runs when the attribute was found, because the assertion above stops the test
        // on null.
        Assert.That(result.Name, Is.EqualTo("IV_C1_Classification"));
    }

    /// <summary>
    /// Id must be both primary key and identity, so inserts leave it to the database and it keeps
    /// its default 0 until then.
    /// </summary>
    [Test]
    public void MapeamentoLinqToDB_DeveDefinirIdComoChavePrimariaEIdentity_QuandoPropriedadeForInspecionada()
    {
        /*
            Entrada: PropertyInfo da propriedade Id.
            Esperado: O atributo Column marca Id como chave primária e identidade.
        */
        // Arrange
        var property = typeof(Classification).GetProperty(nameof(Classification.Id));

        // Act
        var result = property!.GetCustomAttribute<ColumnAttribute>();

        // Assert
        Assert.That(result, Is.Not.Null);
        Assert.That(result.IsPrimaryKey, Is.True);
        Assert.That(result.IsIdentity, Is.True);
    }

    /// <summary>
    /// AccountingTypeEnum is a computed view over AccountingType and must not be read or written as
    /// its own column.
    /// </summary>
    [Test]
    public void MapeamentoLinqToDB_DeveIgnorarAccountingTypeEnum_QuandoPropriedadeForInspecionada()
    {
        /*
            Entrada: PropertyInfo da propriedade AccountingTypeEnum.
            Esperado: O atributo NotColumn marca a propriedade como não coluna.
        */
        // Arrange
        var property = typeof(Classification).GetProperty(nameof(Classification.AccountingTypeEnum));

        // Act
        var result = property!.GetCustomAttribute<NotColumnAttribute>();

        // Assert
        Assert.That(result, Is.Not.Null);
        // IsColumn false is what keeps linq2db from mapping this property.
        Assert.That(result.IsColumn, Is.False);
    }

    /// <summary>
    /// Every public property except the enum view must carry Column with IsColumn true. A new
    /// property added without the attribute makes this test fail and is reported by name.
    /// </summary>
    [Test]
    public void MapeamentoLinqToDB_DeveMapearDemaisPropriedadesComoColuna_QuandoClasseForInspecionada()
    {
        /*
            Entrada: Propriedades da classe Classification, exceto AccountingTypeEnum.
            Esperado: Todas possuem atributo Column marcando IsColumn como true.
        */
        // Arrange
        var propertiesWithoutAccountingTypeEnum = typeof(Classification)
            .GetProperties()
            .Where(p => p.Name != nameof(Classification.AccountingTypeEnum));

        // Act
        var result = propertiesWithoutAccountingTypeEnum
            .Where(p => p.GetCustomAttribute<ColumnAttribute>()?.IsColumn != true)
            .Select(p => p.Name)
            .ToList();

        // Assert
        Assert.That(result, Is.Empty);
    }
}
