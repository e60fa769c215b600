/*
 * Checks UnitMeasure both as a plain data holder and as a LinqToDB-mapped entity. The first test
 * sets all six properties through an object initializer and reads each one back. The second test
 * uses reflection to read the Table attribute on the class and the Column attribute on each
 * property. It requires the table name IV_C1_UnitMeasure and Symbol as a non-identity primary key.
 */
#nullable disable
using System.Reflection;
using ContractOne.Domain.UnitMeasures;
using LinqToDB.Mapping;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.UnitMeasures;

[TestFixture]
public class UnitMeasureTests
{
    [Test]
    public void Propriedades_DeveArmazenarERecuperarValoresComSucesso_QuandoDefinidos()
    {
        var sut = new UnitMeasure
        {
            Symbol = "KG",
            Name = "Quilograma",
            TypeId = 1,
            TypeValue = 1.5m,
            DecForQuantity = 2,
            DecForValue = 3
        };
        
        Assert.That(sut.Symbol, Is.EqualTo("KG"));
        Assert.That(sut.Name, Is.EqualTo("Quilograma"));
        Assert.That(sut.TypeId, Is.EqualTo(1));
        // The m suffix keeps the expected value a decimal, so 1.5 is compared exactly rather than
        // as a binary floating-point number.
        Assert.That(sut.TypeValue, Is.EqualTo(1.5m));
        Assert.That(sut.DecForQuantity, Is.EqualTo(2));
        Assert.That(sut.DecForValue, Is.EqualTo(3));
    }

    [Test]
    public void MapeamentoLinqToDB_DevePossuirAtributosDeTabelaEColunasCorretos()
    {
        var type = typeof(UnitMeasure);
        var tableAttr = type.GetCustomAttribute<TableAttribute>();
        
        // GetProperty returns null if a property is renamed, so the GetCustomAttribute calls below
        // would throw instead of failing an assertion.
        var symbolProp = type.GetProperty("Symbol");
        var nameProp = type.GetProperty("Name");
        var typeIdProp = type.GetProperty("TypeId");
        var typeValueProp = type.GetProperty("TypeValue");
        var decForQuantityProp = type.GetProperty("DecForQuantity");
        var decForValueProp = type.GetProperty("DecForValue");
        
        var symbolCol = symbolProp.GetCustomAttribute<ColumnAttribute>();
        var nameCol = nameProp.GetCustomAttribute<ColumnAttribute>();
        var typeIdCol = typeIdProp.GetCustomAttribute<ColumnAttribute>();
        var typeValueCol = typeValueProp.GetCustomAttribute<ColumnAttribute>();
        var decForQuantityCol = decForQuantityProp.GetCustomAttribute<ColumnAttribute>();
        var decForValueCol = decForValueProp.GetCustomAttribute<ColumnAttribute>();
        
        Assert.That(tableAttr, Is.Not.Null);
        Assert.That(tableAttr.Name, Is.EqualTo("IV_C1_UnitMeasure"));
        
        Assert.That(symbolCol, Is.Not.Null);
        // As a non-identity key, Symbol must be supplied by the caller, as with KG, rather than
        // generated by the database.
        Assert.That(symbolCol.IsPrimaryKey, Is.True);
        Assert.That(symbolCol.IsIdentity, Is.False);
        
        // For the remaining properties only the presence of a Column attribute is checked, not the
        // column names or any other mapping options.
        Assert.That(nameCol, Is.Not.Null);
        Assert.That(typeIdCol, Is.Not.Null);
        Assert.That(typeValueCol, Is.Not.Null);
        Assert.That(decForQuantityCol, Is.Not.Null);
        Assert.That(decForValueCol, Is.Not.Null);
    }
}
