using ContractOne.Domain.Approvals;
using LinqToDB.Mapping;
using NUnit.Framework;
using System.Reflection;

namespace ContractOne.Tests.Domain.Approvals;

/// <summary>
/// These tests pin ApprovalSubstitutePlace's defaults and its linq2db table and key mapping. A
/// change to the attributes on the entity shows up here.
/// </summary>
[TestFixture]
public class ApprovalSubstitutePlaceTests
{
    [Test]
    public void Construtor_DeveManterPropriedadesZeradas_QuandoNaoInicializado()
    {
        // Arrange
        var sut = new ApprovalSubstitutePlace();

        // Assert
        Assert.Multiple(() =>
        {
            // Confirma que o construtor default das entidades de persistência inicializa os inteiros nulos padronizados.
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.ApprovalSubstituteId, Is.Zero);
            Assert.That(sut.PlaceId, Is.Zero);
        });
    }

    /// <summary>
    /// The three values are all different, so a setter that writes to the wrong field fails at
    /// least one assertion.
    /// </summary>
    [Test]
    public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
    {
        // Arrange
        var sut = new ApprovalSubstitutePlace
        {
            Id = 1,
            ApprovalSubstituteId = 2,
            PlaceId = 3
        };

        // Assert
        Assert.Multiple(() =>
        {
            // Verifica se os setters alteram os respectivos estados de leitura.
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.ApprovalSubstituteId, Is.EqualTo(2));
            Assert.That(sut.PlaceId, Is.EqualTo(3));
        });
    }

    /// <summary>
    /// Attribute.GetCustomAttribute returns null when the attribute is missing. In that case the
    /// test fails with a NullReferenceException on result.Name, not with an assertion message.
    /// </summary>
    [Test]
    public void MapeamentoDeTabela_DeveApontarParaTabelaDeLocais_QuandoLidoPorAtributo()
    {
        // Act
        var result = (TableAttribute)Attribute.GetCustomAttribute(
            typeof(ApprovalSubstitutePlace),
            typeof(TableAttribute));

        // Assert
        // O atributo Table(Name = "IV_C1_ApprovalSubstitutePlace") do LinqToDB deve estar configurado.
        Assert.That(result.Name, Is.EqualTo("IV_C1_ApprovalSubstitutePlace"));
    }

    /// <summary>
    /// The property is looked up by the string "Id", so renaming it makes GetProperty return null
    /// and the test fail.
    /// </summary>
    [Test]
    public void MapeamentoDeColuna_DeveMarcarIdComoChavePrimariaIdentity_QuandoLidoPorAtributo()
    {
        // Arrange
        var propertyInfo = typeof(ApprovalSubstitutePlace).GetProperty("Id");

        // Act
        var result = (ColumnAttribute)Attribute.GetCustomAttribute(
            propertyInfo,
            typeof(ColumnAttribute));

        // Assert
        Assert.Multiple(() =>
        {
            // Id mapeada deve refletir os atributos esperados do linq2db.
            Assert.That(result.IsPrimaryKey, Is.True);
            Assert.That(result.IsIdentity, Is.True);
        });
    }
}
