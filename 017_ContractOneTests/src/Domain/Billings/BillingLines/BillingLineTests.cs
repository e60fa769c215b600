namespace ContractOne.Tests.Domain.Billings.BillingLines;

using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Contracts.ContractLines;

using NUnit.Framework;

/// <summary>
/// Cobre a identificacao de itens de faturamento de medicao usados nas notas de SO.
/// </summary>
[TestFixture]
public class BillingLineTests {
    #region Metodos publicos - Teste de Unidade

    /// <summary>
    /// BillingLine_DeveIdentificarMedicao_QuandoConsultarTipoFaturamento.
    /// </summary>
    /// <param name="tipo">Tipo de faturamento configurado na linha.</param>
    /// <param name="ehMedicaoEsperada">Resultado esperado para a consulta.</param>
    [TestCase(BillingTypeEnum.None, false)]
    [TestCase(BillingTypeEnum.Measurement, true)]
    [TestCase(BillingTypeEnum.Installment, false)]
    [TestCase(BillingTypeEnum.Recurrence, false)]
    [TestCase(BillingTypeEnum.Calculation, false)]
    [TestCase(BillingTypeEnum.MeasuredInstallment, false)]
    public void IsBillingMeasurement_DeveIdentificarMedicao_QuandoConsultarTipoFaturamento(BillingTypeEnum tipo, bool ehMedicaoEsperada) {
        // BillingTypeEnum is set and BillingType is read back as its integer value, so both
        // properties must stay in sync.
        BillingLine sut = new() {
            BillingTypeEnum = tipo,
        };

        // Only Measurement counts as measurement billing; every other listed type must return
        // false.
        bool result = sut.IsBillingMeasurement();

        Assert.That(result, Is.EqualTo(ehMedicaoEsperada));
        Assert.That(sut.BillingType, Is.EqualTo((int)tipo));
    }

    #endregion Metodos publicos - Teste de Unidade
}
