/*
 * Checks that ClassificationUser keeps the Id, ClassificationId and UserCode values set through an
 * object initializer; Assert.Multiple reports every mismatched property in one run instead of
 * stopping at the first.
 */
using ClassificationUser = ContractOne.Domain.Contracts.ClassificationUser;

namespace ContractOne.Tests.Domain.Contracts;

[TestFixture]
public class ClassificationUserTests
{
    [Test]
    public void ClassificationUser_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var sut = new ClassificationUser
        {
            Id = 1,
            ClassificationId = 2,
            UserCode = "USR001",
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.ClassificationId, Is.EqualTo(2));
            Assert.That(sut.UserCode, Is.EqualTo("USR001"));
        });
    }
}
