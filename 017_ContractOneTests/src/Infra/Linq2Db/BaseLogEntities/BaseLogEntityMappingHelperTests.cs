/*
 * Tests for BaseLogEntityMappingHelper, which copies a Contract's columns into a ContractLog and
 * derives a string base id from an entity. Each test builds a fresh helper through CriaSut, so no
 * state carries between tests. The tests check that shared columns reach the log, that log-only
 * control fields keep their prior values, and that the base id comes from the primary key, with
 * null rejected.
 */
using System;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLogs;
using ContractOne.Domain.Enums;
using ContractOne.Infra.Linq2Db.BaseLogEntities;
using NUnit.Framework;

namespace ContractOne.Tests.Infra.Linq2Db.BaseLogEntities;

[TestFixture]
public class BaseLogEntityMappingHelperTests
{
    private BaseLogEntityMappingHelper CriaSut()
    {
        return new BaseLogEntityMappingHelper();
    }

    [Test]
    public void CopyMappedProperties_DeveCopiarColunasDoContrato_QuandoDestinoForLogDoContrato()
    {
        var contract = new Contract
        {
            Id = 21541,
            ContractStatusEnum = ContractStatusEnum.Closed,
            CardCode = "C00001",
            Balance = 150.5m,
            DateEnd = new DateTime(2026, 12, 31),
            CloseWhenBalanceIsZero = true,
            UserName = "usuario.teste"
        };

        var log = new ContractLog();

        CriaSut().CopyMappedProperties<Contract, ContractLog>(contract, log);

        Assert.That(log.Id, Is.EqualTo(21541));
        // The source holds ContractStatusEnum but the log stores ContractStatusId as an int, so
        // the copy must convert the enum to its numeric value rather than only pair same-named
        // properties.
        Assert.That(log.ContractStatusId, Is.EqualTo((int)ContractStatusEnum.Closed));
        Assert.That(log.CardCode, Is.EqualTo("C00001"));
        Assert.That(log.Balance, Is.EqualTo(150.5m));
        Assert.That(log.DateEnd, Is.EqualTo(new DateTime(2026, 12, 31)));
        Assert.That(log.CloseWhenBalanceIsZero, Is.True);
        Assert.That(log.UserName, Is.EqualTo("usuario.teste"));
    }

    [Test]
    public void CopyMappedProperties_NaoDeveAlterarCamposDeControleDoLog_QuandoOrigemNaoPossuirEssesCampos()
    {
        // The control fields are set before copying so that any overwrite by the copy would show
        // up as a changed value.
        var log = new ContractLog
        {
            InstanceLog = 3,
            BaseIdLog = "10",
            UserNameLog = "manager"
        };

        // Contract não possui InstanceLog, BaseIdLog nem UserNameLog —
        // essas propriedades não existem na origem.
        var contract = new Contract { Id = 10 };

        CriaSut().CopyMappedProperties<Contract, ContractLog>(contract, log);

        // The helper is expected to leave these log-only fields as they were, because Contract has
        // nothing to copy into them.
        Assert.That(log.InstanceLog, Is.EqualTo(3));
        Assert.That(log.BaseIdLog, Is.EqualTo("10"));
        Assert.That(log.UserNameLog, Is.EqualTo("manager"));
    }

    [Test]
    public void GetBaseIdFromEntity_DeveRetornarChavePrimaria_QuandoEntidadeForContrato()
    {
        var contract = new Contract { Id = 21541 };

        var result = CriaSut().GetBaseIdFromEntity(contract);

        // The key comes back as text, so Id 21541 becomes the string "21541".
        Assert.That(result, Is.EqualTo("21541"));
    }

    [Test]
    public void GetBaseIdFromEntity_DeveLancarArgumentNullException_QuandoEntidadeForNula()
    {
        // The null-forgiving operator passes null on purpose, past the nullable warning, to reach
        // the argument check.
        Assert.Throws<ArgumentNullException>(() => CriaSut().GetBaseIdFromEntity(null!));
    }
}
