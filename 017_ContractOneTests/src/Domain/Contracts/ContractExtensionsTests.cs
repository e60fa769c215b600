/*
 * Checks ContractExtensions.ShouldBillInSystemCurrency against all four combinations of the
 * contract's BillinginSystemCurrency flag and the setting's system-currency billing flag. The
 * contract and the setting come from the shared ContractProcessHelper builders, and the contract
 * is built as an active customer contract.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Settings;
using ContractOne.Tests.Domain.Contracts.Helpers;
using Contract = ContractOne.Domain.Contracts.Contract;
using ContractExtensions = ContractOne.Domain.Contracts.ContractExtensions;

namespace ContractOne.Tests.Domain.Contracts;

[TestFixture]
public class ContractExtensionsTests
{
    /// <summary>
    /// A truth table for a logical AND: the result is true only in the first case, where both the
    /// contract flag and the setting are enabled.
    /// </summary>
    [TestCase(true, true, true)]
    [TestCase(true, false, false)]
    [TestCase(false, true, false)]
    [TestCase(false, false, false)]
    public void ShouldBillInSystemCurrency_DeveExigirContratoEParametroHabilitados_QuandoAvaliadoFaturamentoNaMoedaDoSistema(
        bool faturamentoNaMoedaDoSistemaNoContrato,
        bool parametroHabilitado,
        bool esperado)
    {
        var contrato = ContractProcessHelper.CriaContrato(
            id: 1,
            tipo: ContractTypeEnum.Customer,
            status: ContractStatusEnum.Active);
        contrato.BillinginSystemCurrency = faturamentoNaMoedaDoSistemaNoContrato;
        // Only the system-currency billing flag is set, so only it and the contract flag can
        // affect the result.
        var setting = ContractProcessHelper.CriaSetting(
            billingSystemCurrency: parametroHabilitado);

        var resultado = ContractExtensions.ShouldBillInSystemCurrency(contrato, setting);

        Assert.That(resultado, Is.EqualTo(esperado));
    }
}
