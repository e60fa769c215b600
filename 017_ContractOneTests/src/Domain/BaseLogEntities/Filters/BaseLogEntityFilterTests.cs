using ContractOne.Domain.BaseLogEntities.DTOs;
using ContractOne.Domain.BaseLogEntities.Filters;
using ContractOne.Domain.Contracts.ContractLogs;

namespace ContractOne.Tests.Domain.BaseLogEntities.Filters;

/// <summary>
/// The filters return expression trees so linq2db can translate them; compiling them here checks
/// the same logic in memory.
/// </summary>
[TestFixture]
public class BaseLogEntityFilterTests
{
    /// <summary>
    /// Garante que o filtro por identificador da origem retorna verdadeiro quando os códigos são iguais.
    /// </summary>
    [Test]
    public void GetByBaseIdLog_DeveRetornarVerdadeiro_QuandoBaseIdLogForIgual()
    {
        var expressao = BaseLogEntityFilter.GetByBaseIdLog<ContractLog>("123");
        // Compile turns the expression into a delegate so it runs against an in-memory log without
        // a database.
        var predicado = expressao.Compile();
        var log = new ContractLog { BaseIdLog = "123" };

        var resultado = predicado(log);

        Assert.That(resultado, Is.True);
    }

    /// <summary>
    /// Garante que o filtro por identificador da origem retorna falso quando os códigos são diferentes.
    /// </summary>
    [Test]
    public void GetByBaseIdLog_DeveRetornarFalso_QuandoBaseIdLogForDiferente()
    {
        var expressao = BaseLogEntityFilter.GetByBaseIdLog<ContractLog>("123");
        var predicado = expressao.Compile();
        // Only the base id differs from the matching case, so a false result can come only from
        // the equality check.
        var log = new ContractLog { BaseIdLog = "456" };

        var resultado = predicado(log);

        Assert.That(resultado, Is.False);
    }

    /// <summary>
    /// Garante que a projeção LINQ traduz todas as propriedades da entidade base para o DTO.
    /// </summary>
    [Test]
    public void SelectLogFields_DeveProjetarTodosOsCamposDeLog_QuandoExpressaoForCompiladaEExecutada()
    {
        var expressao = BaseLogEntityFilter.SelectLogFields<ContractLog>();
        var funcao = expressao.Compile();
        var dataAdicao = new DateTime(2026, 1, 1);
        // Every field gets a non-default value, including WasDeletedLog true, so a field left out
        // of the projection would show up as a default in the DTO.
        var log = new ContractLog
        {
            InstanceLog = 1,
            BaseIdLog = "123",
            MachineLog = "PC01",
            DateAddLog = dataAdicao,
            UserNameLog = "usuario",
            WasDeletedLog = true
        };

        var dto = funcao(log);

        Assert.Multiple(() =>
        {
            Assert.That(dto.InstanceLog, Is.EqualTo(1));
            Assert.That(dto.BaseIdLog, Is.EqualTo("123"));
            Assert.That(dto.MachineLog, Is.EqualTo("PC01"));
            Assert.That(dto.DateAddLog, Is.EqualTo(dataAdicao));
            Assert.That(dto.UserNameLog, Is.EqualTo("usuario"));
            Assert.That(dto.WasDeletedLog, Is.True);
        });
    }
}
