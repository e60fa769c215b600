/*
 * Checks UoMMasterData both as a plain holder of values and as an entity mapped for LinqToDB. The
 * mapping test reads the attributes through reflection, so renaming a property or changing its
 * Table or Column attributes breaks it even when nothing else seems to change.
 */
using LinqToDB.Mapping;
using NUnit.Framework;
using System.Reflection;
using ContractOne.Domain.Sbo.MeasuresUnits;

namespace ContractOne.Tests.Domain.Sbo.MeasuresUnits
{
    [TestFixture]
    public class UoMMasterDataTests
    {
        [Test]
        public void Propriedades_DeveArmazenarERecuperarValoresComSucesso_QuandoDefinidos()
        {
            // Arrange
            var sut = new UoMMasterData();

            // Act
            sut.UomEntry = 123;
            sut.UomCode = "MTR";
            sut.UomName = "Metros";

            // Assert
            Assert.That(sut.UomEntry, Is.EqualTo(123));
            Assert.That(sut.UomCode, Is.EqualTo("MTR"));
            Assert.That(sut.UomName, Is.EqualTo("Metros"));
        }

        [Test]
        public void MapeamentoLinqToDB_DevePossuirAtributosDeTabelaEColunasCorretos()
        {
            // Arrange
            var type = typeof(UoMMasterData);

            // Act
            var tableAttr = type.GetCustomAttribute<TableAttribute>();
            // The null-forgiving operator assumes each named property exists; after a rename
            // GetProperty returns null and the test fails with a NullReferenceException instead of
            // an assertion message.
            var uomEntryCol = type.GetProperty("UomEntry")!.GetCustomAttribute<ColumnAttribute>();
            var uomCodeCol = type.GetProperty("UomCode")!.GetCustomAttribute<ColumnAttribute>();
            var uomNameCol = type.GetProperty("UomName")!.GetCustomAttribute<ColumnAttribute>();

            // Assert
            Assert.That(tableAttr, Is.Not.Null);
            Assert.That(tableAttr.Name, Is.EqualTo("OUOM"));

            Assert.That(uomEntryCol, Is.Not.Null);
            Assert.That(uomEntryCol.IsPrimaryKey, Is.True);
            // Only UomEntry has its key flags checked; the code and name columns need only carry a
            // Column attribute.
            Assert.That(uomEntryCol.IsIdentity, Is.False);

            Assert.That(uomCodeCol, Is.Not.Null);
            Assert.That(uomNameCol, Is.Not.Null);
        }
    }
}
