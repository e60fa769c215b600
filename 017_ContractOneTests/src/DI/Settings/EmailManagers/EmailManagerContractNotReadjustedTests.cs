/*
 * Covers an email manager whose alert date base is ContractNotReadjusted. It checks detection
 * through IsAlertContractNotReadjusted, the fixed numeric value of that enum member, what
 * NormalizeFieldsByAlertDateBaseType resets, and that Validate accepts the result. Managers come
 * from an EmailManagerHelper created once in the constructor. The last two tests check the
 * template tags and the localised field descriptions exposed by EmailManagerReadjustmentResult.
 */
namespace ContractOne.Tests.DI.Settings.EmailManagers;

using ContractOne.DI.Settings.EmailManagers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.EmailManagers.Results;
using NUnit.Framework;

[TestFixture]
public class EmailManagerContractNotReadjustedTests
{
    /// <summary>
    /// Expected integer value of ContractNotReadjusted. The test below compares the cast enum
    /// against it, so reordering or renumbering the enum is caught.
    /// </summary>
    private const int CONTRACT_NOT_READJUSTED_VALUE = 8;
    private const int DAYS_TO_ALERT = 15;
    private const int DAYS_TO_ALERT_NEGATIVE = -15;
    private const string VALID_CUSTOM_QUERY = "SELECT C.Id AS ContractId FROM Contract C";

    /// <summary>
    /// Set in the constructor. With NUnit's default of one fixture instance for all its tests, this
    /// helper is shared by every test here.
    /// </summary>
    private EmailManagerHelper _helper;

    public EmailManagerContractNotReadjustedTests()
    {
        _helper = new EmailManagerHelper();
    }

    [Test]
    public void DeveIdentificarGestorDeEmailDeContratosNaoReajustados()
    {
        var emailManager = _helper.CreateEmailManager(AlertDateBaseTypeEnum.ContractNotReadjusted);

        Assert.That(emailManager.IsAlertContractNotReadjusted(), Is.True);
    }

    /// <summary>
    /// Every other listed date base must return false, so the check is specific to
    /// ContractNotReadjusted.
    /// </summary>
    [Test]
    [TestCase(AlertDateBaseTypeEnum.None)]
    [TestCase(AlertDateBaseTypeEnum.ContractDateEnd)]
    [TestCase(AlertDateBaseTypeEnum.Custom)]
    [TestCase(AlertDateBaseTypeEnum.LineBirthdayDate)]
    [TestCase(AlertDateBaseTypeEnum.InstallmentNotReleased)]
    [TestCase(AlertDateBaseTypeEnum.ContractStatusChange)]
    [TestCase(AlertDateBaseTypeEnum.MeasurementPendingApproval)]
    [TestCase(AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval)]
    public void NaoDeveIdentificarComoContratosNaoReajustadosOutrasDatasBase(AlertDateBaseTypeEnum alertDateBaseType)
    {
        var emailManager = _helper.CreateEmailManager(alertDateBaseType);

        Assert.That(emailManager.IsAlertContractNotReadjusted(), Is.False);
    }

    [Test]
    public void DeveManterValorNumericoDaDataBaseContratosNaoReajustados()
    {
        Assert.That((int)AlertDateBaseTypeEnum.ContractNotReadjusted, Is.EqualTo(CONTRACT_NOT_READJUSTED_VALUE));
    }

    [Test]
    public void DeveZerarDiasParaAlertaERecorrenteNoAlertaDeContratosNaoReajustados()
    {
        // Starts with 15 days and recurrent set to true. After normalisation the test expects 0
        // and false.
        var emailManager = _helper
            .CreateEmailManager(AlertDateBaseTypeEnum.ContractNotReadjusted, DAYS_TO_ALERT, recurrent: true);

        emailManager.NormalizeFieldsByAlertDateBaseType();

        Assert.Multiple(() =>
        {
            Assert.That(emailManager.DaysToAlert, Is.Zero);
            Assert.That(emailManager.Recurrent, Is.False);
        });
    }

    [Test]
    public void DeveZerarDiasParaAlertaNegativoNoAlertaDeContratosNaoReajustados()
    {
        // A negative value of -15 is also reset to zero, neither kept nor made positive.
        var emailManager = _helper
            .CreateEmailManager(AlertDateBaseTypeEnum.ContractNotReadjusted, DAYS_TO_ALERT_NEGATIVE);

        emailManager.NormalizeFieldsByAlertDateBaseType();

        Assert.That(emailManager.DaysToAlert, Is.Zero);
    }

    [Test]
    public void DeveLimparOScriptNoAlertaDeContratosNaoReajustados()
    {
        // The assigned query is one CustomQueryValidator accepts, yet normalisation still leaves
        // CustomQuery empty for this date base.
        var emailManager = _helper
            .CreateValidEmailManager(AlertDateBaseTypeEnum.ContractNotReadjusted, DAYS_TO_ALERT);
        emailManager.CustomQuery = VALID_CUSTOM_QUERY;

        emailManager.NormalizeFieldsByAlertDateBaseType();

        Assert.That(emailManager.CustomQuery, Is.Empty);
    }

    [Test]
    public void DevePermitirGestorDeEmailDeContratosNaoReajustadosSemPermissaoAdicional()
    {
        // Days to alert is 0, the value normalisation produces for this type, and Validate must
        // not throw for it.
        var emailManager = _helper.CreateValidEmailManager(AlertDateBaseTypeEnum.ContractNotReadjusted, 0);

        Assert.DoesNotThrow(() => emailManager.Validate());
    }

    [Test]
    public void DeveExibirTagsDoTemplateDeContratosNaoReajustados()
    {
        // ToString on a new result lists the available tags. Each expected tag is its FieldsName
        // value in square brackets, the same form ReplaceTags resolves in templates.
        var contractNotReadjusted = new EmailManagerReadjustmentResult();
        var tags = contractNotReadjusted.ToString();

        Assert.Multiple(() =>
        {
            // The header is compared through i18n, so the assertion follows the active translation
            // instead of a fixed string.
            Assert.That(tags, Does.Contain("Tags do template".i18n()));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.ContractId}]"));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.AlternativeNumber}]"));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.CardCode}]"));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.CardName}]"));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.DateStart}]"));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.DateEnd}]"));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.ContractLineId}]"));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.ItemCode}]"));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.ItemName}]"));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.ReadjustmentDate}]"));
            Assert.That(tags, Does.Contain($"[{EmailManagerReadjustmentResult.FieldsName.FinancialIndexSymbol}]"));
        });
    }

    [Test]
    public void DeveDescreverOsCamposDoAlertaDeContratosNaoReajustados()
    {
        // Each description is compared with the i18n translation of its Portuguese source text.
        Assert.Multiple(() =>
        {
            Assert.That(
                EmailManagerReadjustmentResult.FieldsDescription.ReadjustmentDate,
                Is.EqualTo("Data de Reajuste".i18n()));
            Assert.That(
                EmailManagerReadjustmentResult.FieldsDescription.FinancialIndexSymbol,
                Is.EqualTo("Índice de Reajuste".i18n()));
            Assert.That(
                EmailManagerReadjustmentResult.FieldsDescription.ContractLineId,
                Is.EqualTo("Código da Linha do Contrato".i18n()));
        });
    }
}
