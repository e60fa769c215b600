/*
 * Exercises the LayoutDefinition entity: its zeroed defaults, plain property storage, the two-way
 * link between the integer FormType/ViewType fields and their enum views, and the rules enforced
 * by Validate. Every Validate test starts from a fresh valid instance built by
 * CriarLayoutDefinitionValido and breaks exactly one field, so a thrown exception can only come
 * from that field's rule. Expected messages go through the same i18n extension, so they pin the
 * source wording rather than any particular translation.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.LayoutDefinitions;
using ContractOne.Domain.LayoutDefinitions.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.LayoutDefinitions;

[TestFixture]
public class LayoutDefinitionTests
{
    #region Constantes de Teste

    /// <summary>
    /// These are cast into the enums below to get values with no named member, which Validate must
    /// reject as invalid rather than as undefined.
    /// </summary>
    private const int FORM_TYPE_INEXISTENTE = 99;
    private const int VIEW_TYPE_INEXISTENTE = 98;

    #endregion

    #region Construtor

    [Test]
    public void LayoutDefinition_DeveIniciarComValoresPadrao_QuandoInstanciado()
    {
        // Arrange, Act
        var sut = new LayoutDefinition();

        // Assert
        Assert.Multiple(() =>
        {
            // A fresh instance has FormType and ViewType at 0, and the enum views must read that 0
            // as None, which is why an unset layout fails Validate with the Undefined exceptions.
            Assert.That(sut.Id, Is.EqualTo(0));
            Assert.That(sut.ArchiveId, Is.EqualTo(0));
            Assert.That(sut.CreatedAt, Is.EqualTo(default(DateTime)));
            Assert.That(sut.UserName, Is.Null);
            Assert.That(sut.FormType, Is.EqualTo(0));
            Assert.That(sut.ViewType, Is.EqualTo(0));
            Assert.That(sut.FormTypeEnum, Is.EqualTo(LayoutDefinitionFormTypeEnum.None));
            Assert.That(sut.ViewTypeEnum, Is.EqualTo(LayoutDefinitionViewTypeEnum.None));
        });
    }

    #endregion

    #region Propriedades Básicas

    [Test]
    public void LayoutDefinition_DevePreencherPropriedades_QuandoValoresForemAtribuidos()
    {
        // Arrange
        var criadoEm = new DateTime(2026, 1, 15, 10, 30, 0);
        // Only the plain properties are set here; the type fields keep their defaults and are
        // covered by the conversion tests.
        var sut = new LayoutDefinition
        {
            Id = 7,
            ArchiveId = 22,
            CreatedAt = criadoEm,
            UserName = "usuario01"
        };

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(7));
            Assert.That(sut.ArchiveId, Is.EqualTo(22));
            Assert.That(sut.CreatedAt, Is.EqualTo(criadoEm));
            Assert.That(sut.UserName, Is.EqualTo("usuario01"));
        });
    }

    #endregion

    #region FormType / ViewType (conversão int ↔ enum)

    /// <summary>
    /// Each case pins a member to its stored integer, so reordering or renumbering the enum fails
    /// here; setting the enum must update FormType, and reading it back must return the same
    /// member.
    /// </summary>
    [TestCase(LayoutDefinitionFormTypeEnum.None, 0)]
    [TestCase(LayoutDefinitionFormTypeEnum.ContractForm, 1)]
    [TestCase(LayoutDefinitionFormTypeEnum.ContractAdditiveSupplierForm, 2)]
    [TestCase(LayoutDefinitionFormTypeEnum.ContractAdditiveCustomerForm, 3)]
    public void FormTypeEnum_DeveConverterParaInteiroCorrespondente_QuandoEnumForAtribuido(LayoutDefinitionFormTypeEnum formType, int esperado)
    {
        // Arrange
        var sut = new LayoutDefinition();

        // Act
        sut.FormTypeEnum = formType;

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.FormType, Is.EqualTo(esperado));
            Assert.That(sut.FormTypeEnum, Is.EqualTo(formType));
        });
    }

    /// <summary>
    /// Same round-trip check for the view type; values 0 to 3 are covered here, while
    /// PurchaseInvoiceFormViewItem (4) is checked only in LayoutDefinitionViewTypeTests.
    /// </summary>
    [TestCase(LayoutDefinitionViewTypeEnum.None, 0)]
    [TestCase(LayoutDefinitionViewTypeEnum.ContractFormLines, 1)]
    [TestCase(LayoutDefinitionViewTypeEnum.ContractAdditiveLinesSupplierForm, 2)]
    [TestCase(LayoutDefinitionViewTypeEnum.ContractAdditiveLinesCustomerForm, 3)]
    public void ViewTypeEnum_DeveConverterParaInteiroCorrespondente_QuandoEnumForAtribuido(LayoutDefinitionViewTypeEnum viewType, int esperado)
    {
        // Arrange
        var sut = new LayoutDefinition();

        // Act
        sut.ViewTypeEnum = viewType;

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ViewType, Is.EqualTo(esperado));
            Assert.That(sut.ViewTypeEnum, Is.EqualTo(viewType));
        });
    }

    #endregion

    #region Validate

    /// <summary>
    /// Baseline: proves the helper's instance passes, so each failing test below is caused only by
    /// the field it changes.
    /// </summary>
    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoTodosOsDadosForemValidos()
    {
        // Arrange
        LayoutDefinition sut = CriarLayoutDefinitionValido();

        // Act, Assert
        Assert.That(() => sut.Validate(), Throws.Nothing);
    }

    [Test]
    public void Validate_DeveLancarInvalidFormTypeException_QuandoFormTypeNaoExistirNoEnum()
    {
        // Arrange
        LayoutDefinition sut = CriarLayoutDefinitionValido();
        // Casting 99 gives an enum value with no named member; Validate reports it with
        // InvalidFormTypeException, distinct from the None case further down.
        sut.FormTypeEnum = (LayoutDefinitionFormTypeEnum)FORM_TYPE_INEXISTENTE;

        // Act
        var result = Assert.Throws<InvalidFormTypeException>(() => sut.Validate());

        // Assert
        Assert.That(result!.Message, Is.EqualTo("Tipo de Formulário inválido.".i18n()));
    }

    [Test]
    public void Validate_DeveLancarInvalidViewTypeException_QuandoViewTypeNaoExistirNoEnum()
    {
        // Arrange
        LayoutDefinition sut = CriarLayoutDefinitionValido();
        sut.ViewTypeEnum = (LayoutDefinitionViewTypeEnum)VIEW_TYPE_INEXISTENTE;

        // Act
        var result = Assert.Throws<InvalidViewTypeException>(() => sut.Validate());

        // Assert
        Assert.That(result!.Message, Is.EqualTo("Tipo de Visualização inválido.".i18n()));
    }

    [Test]
    public void Validate_DeveLancarUndefinedFormTypeException_QuandoFormTypeForNone()
    {
        // Arrange
        LayoutDefinition sut = CriarLayoutDefinitionValido();
        // None (0) is a named member, so it is rejected by a separate rule and exception from the
        // out-of-range value above.
        sut.FormTypeEnum = LayoutDefinitionFormTypeEnum.None;

        // Act
        var result = Assert.Throws<UndefinedFormTypeException>(() => sut.Validate());

        // Assert
        Assert.That(result!.Message, Is.EqualTo("O Tipo de Formulário não pode ser 'Não Definido'.".i18n()));
    }

    [Test]
    public void Validate_DeveLancarUndefinedViewTypeException_QuandoViewTypeForNone()
    {
        // Arrange
        LayoutDefinition sut = CriarLayoutDefinitionValido();
        sut.ViewTypeEnum = LayoutDefinitionViewTypeEnum.None;

        // Act
        var result = Assert.Throws<UndefinedViewTypeException>(() => sut.Validate());

        // Assert
        Assert.That(result!.Message, Is.EqualTo("O tipo de GridView não pode ser 'Não Definido'.".i18n()));
    }

    /// <summary>
    /// Null, empty and whitespace-only names are all rejected, so Validate treats blank text the
    /// same as a missing value.
    /// </summary>
    [TestCase(null)]
    [TestCase("")]
    [TestCase("   ")]
    public void Validate_DeveLancarInvalidUserException_QuandoUserNameForVazio(string? userName)
    {
        // Arrange
        LayoutDefinition sut = CriarLayoutDefinitionValido();
        sut.UserName = userName;

        // Act
        var result = Assert.Throws<InvalidUserException>(() => sut.Validate());

        // Assert
        Assert.That(result!.Message, Is.EqualTo("O código do usuário não pode ser vazio.".i18n()));
    }

    /// <summary>
    /// Zero and negative ids fail; together with the test below, this fixes 1 as the lowest
    /// accepted ArchiveId.
    /// </summary>
    [TestCase(0)]
    [TestCase(-1)]
    public void Validate_DeveLancarInvalidArchiveException_QuandoArchiveIdForMenorOuIgualAZero(int archiveId)
    {
        // Arrange
        LayoutDefinition sut = CriarLayoutDefinitionValido();
        sut.ArchiveId = archiveId;

        // Act
        var result = Assert.Throws<InvalidArchiveException>(() => sut.Validate());

        // Assert
        Assert.That(result!.Message, Is.EqualTo("O Layout associado é inválido.".i18n()));
    }

    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoArchiveIdForOMenorValorValido()
    {
        // Arrange
        LayoutDefinition sut = CriarLayoutDefinitionValido();
        sut.ArchiveId = 1;

        // Act, Assert
        Assert.That(() => sut.Validate(), Throws.Nothing);
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Shared valid baseline: ArchiveId above zero, a non-blank UserName, and named, non-None form
    /// and view types; each call returns a new instance, so no state leaks between tests.
    /// </summary>
    private static LayoutDefinition CriarLayoutDefinitionValido()
    {
        // idioms:ignore C#014 C#056
        return new LayoutDefinition
        {
            Id = 1,
            ArchiveId = 10,
            CreatedAt = new DateTime(2026, 8, 20),
            UserName = "manager",
            FormTypeEnum = LayoutDefinitionFormTypeEnum.ContractForm,
            ViewTypeEnum = LayoutDefinitionViewTypeEnum.ContractFormLines
        };
    }

    #endregion
}
