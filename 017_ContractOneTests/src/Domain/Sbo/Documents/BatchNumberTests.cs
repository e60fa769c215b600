/*
 * Checks that BatchNumber's typed enum properties and its raw integer columns stay in step, then
 * that every plain property returns exactly the value assigned to it. Each test builds a fresh
 * BatchNumber with the parameterless constructor, so no state carries over between tests. The
 * tests only set and read back values and never touch a repository or a database.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.Sbo.BatchNumbers;
using ContractOne.Domain.Sbo.Documents;
using SysDateTime = System.DateTime;

namespace ContractOne.Tests.Domain.Sbo.Documents;

/// <summary>
///     <see cref="BatchNumber" />
/// </summary>
[TestFixture]
public class BatchNumberTests
{
    /// <summary>
    ///     Valida os aliases de compatibilidade binária Shadow Setter e Auto-Property.
    /// </summary>
    [Test]
    public void
        PropriedadesEnum_DeveMapearParaBaseTypeCorretamente_QuandoValoresForemDefinidos()
    {
        // Arrange
        var sut = new BatchNumber();

        // Act / Assert
        sut.BaseTypeEnum = eDocObjectType.oOrders;
        // Setting BaseTypeEnum must show up in the integer BaseType as the enum's underlying
        // value, and reading BaseTypeEnum back must give the same member again.
        Assert.That(sut.BaseType,
            Is.EqualTo((int)eDocObjectType.oOrders));
        Assert.That(sut.BaseTypeEnum,
            Is.EqualTo(eDocObjectType.oOrders));

        // StatusEnum and DirectionEnum write through to their own columns, Status and Direction.
        sut.StatusEnum = BatchNumberStatusType.Released;
        Assert.That(sut.Status,
            Is.EqualTo((int)BatchNumberStatusType.Released));
        Assert.That(sut.StatusEnum,
            Is.EqualTo(BatchNumberStatusType.Released));

        // Setting DirectionEnum writes its integer value into Direction, so the getter of one
        // property has to reflect the setter of the other.
        sut.DirectionEnum = BatchNumberDirectionType.In;
        Assert.That(sut.Direction,
            Is.EqualTo((int)BatchNumberDirectionType.In));
        Assert.That(sut.DirectionEnum,
            Is.EqualTo(BatchNumberDirectionType.In));
    }

    /// <summary>
    ///     Garante a atribuição correta de todas as propriedades cadastrais da entidade.
    /// </summary>
    [Test]
    public void
        PropriedadesBasicas_DeveArmazenarERecuperarValoresComSucesso_QuandoDefinidos()
    {
        // Arrange
        var sut = new BatchNumber();
        // Today carries no time-of-day part, so all three date properties compare equal whatever
        // time the test runs.
        var testDate = SysDateTime.Today;

        // Act
        sut.ItemCode    = "ITEM01";
        sut.BatchNum    = "BATCH01";
        sut.WhsCode     = "WHS01";
        sut.ExpDate     = testDate;
        sut.PrdDate     = testDate;
        sut.InDate      = testDate;
        sut.Quantity    = 100.50m;
        sut.BaseEntry   = 500;
        sut.BaseNum     = 10;
        sut.BaseLinNum  = 2;
        // Status takes a raw integer here without going through StatusEnum, so the value needs no
        // matching enum member to be stored.
        sut.Status      = 1;
        // The assertion below expects 0 for this cast, so the test passes only while
        // BatchNumberDirectionType.In has the underlying value 0.
        sut.Direction   = (int)BatchNumberDirectionType.In;
        sut.IsCommited  = 10m;
        sut.OnOrder     = 20m;
        sut.Consig      = 30m;
        sut.IntrSerial  = "SERIAL01";
        sut.SuppSerial  = "SUPP01";
        sut.Notes       = "Notas teste";
        sut.Located     = "LOC01";

        // Assert
        Assert.That(sut.ItemCode, Is.EqualTo("ITEM01"));
        Assert.That(sut.BatchNum, Is.EqualTo("BATCH01"));
        Assert.That(sut.WhsCode, Is.EqualTo("WHS01"));
        Assert.That(sut.ExpDate, Is.EqualTo(testDate));
        Assert.That(sut.PrdDate, Is.EqualTo(testDate));
        Assert.That(sut.InDate, Is.EqualTo(testDate));
        // Decimal equality ignores trailing zeros, so 100.50m and 100.5m would both pass this
        // check.
        Assert.That(sut.Quantity, Is.EqualTo(100.50m));
        Assert.That(sut.BaseEntry, Is.EqualTo(500));
        Assert.That(sut.BaseNum, Is.EqualTo(10));
        Assert.That(sut.BaseLinNum, Is.EqualTo(2));
        Assert.That(sut.Status, Is.EqualTo(1));
        Assert.That(sut.Direction, Is.EqualTo(0));
        Assert.That(sut.IsCommited, Is.EqualTo(10m));
        Assert.That(sut.OnOrder, Is.EqualTo(20m));
        Assert.That(sut.Consig, Is.EqualTo(30m));
        Assert.That(sut.IntrSerial, Is.EqualTo("SERIAL01"));
        Assert.That(sut.SuppSerial, Is.EqualTo("SUPP01"));
        Assert.That(sut.Notes, Is.EqualTo("Notas teste"));
        Assert.That(sut.Located, Is.EqualTo("LOC01"));
    }
}
