/*
 * Checks that the base log DTO keeps each of its six log properties exactly as assigned, using one
 * test that fills the object and reads every value back.
 */
using ContractOne.Domain.BaseLogEntities.DTOs;

namespace ContractOne.Tests.Domain.BaseLogEntities.DTOs;

[TestFixture]
public class BaseLogEntityDtoTests
{
    /// <summary>
    /// Garante que o DTO da entidade base mantém os valores atribuídos pelo código consumidor.
    /// </summary>
    [Test]
    public void BaseLogEntityDto_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // A fixed date gives the DateAddLog assertion an exact value to compare with, instead of
        // the current time.
        var dataAdicao = new DateTime(2026, 5, 20);

        var sut = new BaseLogEntityDto
        {
            InstanceLog = 1,
            BaseIdLog = "123",
            MachineLog = "PC01",
            DateAddLog = dataAdicao,
            UserNameLog = "usuario",
            WasDeletedLog = true
        };

        // Assert.Multiple reports every mismatched property in one run instead of stopping at the
        // first failure.
        Assert.Multiple(() =>
        {
            Assert.That(sut.InstanceLog, Is.EqualTo(1));
            Assert.That(sut.BaseIdLog, Is.EqualTo("123"));
            Assert.That(sut.MachineLog, Is.EqualTo("PC01"));
            Assert.That(sut.DateAddLog, Is.EqualTo(dataAdicao));
            Assert.That(sut.UserNameLog, Is.EqualTo("usuario"));
            Assert.That(sut.WasDeletedLog, Is.True);
        });
    }
}
