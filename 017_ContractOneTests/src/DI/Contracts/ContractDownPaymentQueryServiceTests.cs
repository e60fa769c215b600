/*
 * Unit tests for ContractDownPaymentQueryService, whose static methods return a table name or
 * pieces of SQL text instead of running queries. Each test calls one method with fixed aliases or
 * ids. It then checks by substring that the returned SQL contains those aliases, column names and
 * filters. Any change to the generated wording must keep these substrings.
 */
using ContractOne.DI.Contracts;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Contracts;

[TestFixture]
public class ContractDownPaymentQueryServiceTests
{
    /// <summary>
    /// There is one case per contract type, and the provider and customer values must each map to
    /// their own document table name. A new contract type needs its own case here.
    /// </summary>
    [TestCase(ContractTypeEnum.Provider, "ODPO")]
    [TestCase(ContractTypeEnum.Customer, "ODPI")]
    public void GetDownPaymentDocumentTable_DeveRetornarATabelaDoDocumento_QuandoTipoDeContratoForInformado(
        ContractTypeEnum contractType,
        string esperado)
    {
        // Arrange / Act
        string resultado = ContractDownPaymentQueryService.GetDownPaymentDocumentTable(contractType);

        // Assert
        Assert.That(resultado, Is.EqualTo(esperado));
    }

    /// <summary>
    /// The CASE expression holds both currency branches, so SQL picks the currency per row at query
    /// time. This test only checks the foreign-currency WHEN and THEN text built from the T1 and T0
    /// aliases.
    /// </summary>
    [Test]
    public void GetDownPaymentOpenNetExpression_DeveUsarColunasEmMoedaEstrangeira_QuandoDocumentoTiverTotalEmMoedaEstrangeira()
    {
        // Arrange / Act
        string resultado = ContractDownPaymentQueryService.GetDownPaymentOpenNetExpression(
            drawnDpmAppliedAlias: "T0",
            documentAlias: "T1");

        // Assert
        Assert.That(resultado, Does.Contain("WHEN ISNULL(T1.[DocTotalFC], 0) <> 0"));
        Assert.That(resultado, Does.Contain("THEN ISNULL(T0.[PaidNetFc], 0) - ISNULL(T0.[DpApplNetF], 0)"));
    }

    /// <summary>
    /// This is the same call as the previous test, but it checks the ELSE branch, which subtracts
    /// applied net from paid net in the local-currency columns.
    /// </summary>
    [Test]
    public void GetDownPaymentOpenNetExpression_DeveManterColunasEmMoedaLocal_QuandoDocumentoNaoTiverTotalEmMoedaEstrangeira()
    {
        // Arrange / Act
        string resultado = ContractDownPaymentQueryService.GetDownPaymentOpenNetExpression(
            drawnDpmAppliedAlias: "T0",
            documentAlias: "T1");

        // Assert
        Assert.That(resultado, Does.Contain("ELSE ISNULL(T0.[PaidNet], 0) - ISNULL(T0.[DpApplNet], 0)"));
    }

    [Test]
    public void GetDownPaymentConsumedByMeasurementsExpression_DeveIgnorarSomenteAPropriaMedicao_QuandoMedicaoForInformada()
    {
        // Arrange / Act
        string resultado = ContractDownPaymentQueryService.GetDownPaymentConsumedByMeasurementsExpression(
            drawnDpmAppliedAlias: "T0",
            measurementIdToIgnore: 14777);

        // Assert
        Assert.That(resultado, Does.Contain("MDPSUM1.[MeasurId] <> 14777"));
    }

    /// <summary>
    /// A measurement is excluded by its id only, so the sequence-number column must not appear in
    /// the generated SQL.
    /// </summary>
    [Test]
    public void GetDownPaymentConsumedByMeasurementsExpression_NaoDeveFiltrarPeloNumeroDaMedicao_QuandoCalcularOConsumo()
    {
        // Arrange / Act
        string resultado = ContractDownPaymentQueryService.GetDownPaymentConsumedByMeasurementsExpression(
            drawnDpmAppliedAlias: "T0",
            measurementIdToIgnore: 1);

        // Assert
        Assert.That(resultado, Does.Not.Contain("SequenceNumberMeasur"));
    }

    /// <summary>
    /// Zero is not treated as "no filter": the exclusion clause is still emitted as "&lt;&gt; 0".
    /// </summary>
    [Test]
    public void GetDownPaymentConsumedByMeasurementsExpression_DeveConsiderarTodosOsVinculos_QuandoForInclusaoDeMedicao()
    {
        // Arrange / Act
        string resultado = ContractDownPaymentQueryService.GetDownPaymentConsumedByMeasurementsExpression(
            drawnDpmAppliedAlias: "T0",
            measurementIdToIgnore: 0);

        // Assert
        Assert.That(resultado, Does.Contain("MDPSUM1.[MeasurId] <> 0"));
    }

    [Test]
    public void GetDownPaymentConsumedByMeasurementsExpression_DeveSomarVinculosDoMesmoDocumento_QuandoAliasForInformado()
    {
        // Arrange / Act
        string resultado = ContractDownPaymentQueryService.GetDownPaymentConsumedByMeasurementsExpression(
            drawnDpmAppliedAlias: "T9",
            measurementIdToIgnore: 0);

        // Assert
        Assert.That(resultado, Does.Contain("SUM(MDPSUM1.[PaidSum])"));
        Assert.That(resultado, Does.Contain("MDPSUM1.[DocEntry] = T9.[DocEntry]"));
        // The sum must be tied to the caller's alias (T9 here), and the asserted status exclusion
        // list must appear exactly as written.
        Assert.That(resultado, Does.Contain("MS.[StatusId] NOT IN (2,4,7)"));
    }
}
