using System.Reflection;
using ContractOne.Domain.Approvals;
using LinqToDB.Mapping;

namespace ContractOne.Tests.Domain.Approvals;

/// <summary>
/// Covers default and assigned values plus the linq2db attributes that bind the entity to its
/// table.
/// </summary>
[TestFixture]
public class ApprovalFlowTests
{
    /// <summary>
    /// Garante que uma instância recém-criada deixa todos os identificadores zerados.
    /// </summary>
    [Test]
    public void Construtor_DeveManterPropriedadesZeradas_QuandoNaoInicializado()
    {
        var sut = new ApprovalFlow();

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.PlaceId, Is.Zero);
            Assert.That(sut.DocId, Is.Zero);
            Assert.That(sut.StatusId, Is.Zero);
            Assert.That(sut.SequenceId, Is.Zero);
        });
    }

    /// <summary>
    /// Garante que as propriedades armazenam e retornam os valores atribuídos.
    /// </summary>
    [Test]
    public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
    {
        var sut = new ApprovalFlow
        {
            Id = 1,
            PlaceId = 2,
            DocId = 3,
            StatusId = 4,
            SequenceId = 5
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.PlaceId, Is.EqualTo(2));
            Assert.That(sut.DocId, Is.EqualTo(3));
            Assert.That(sut.StatusId, Is.EqualTo(4));
            Assert.That(sut.SequenceId, Is.EqualTo(5));
        });
    }

    /// <summary>
    /// Garante que a entidade é mapeada para a tabela do fluxo de aprovação.
    /// </summary>
    [Test]
    public void MapeamentoDeTabela_DeveApontarParaTabelaDoFluxo_QuandoLidoPorAtributo()
    {
        var result = typeof(ApprovalFlow)
            .GetCustomAttribute<TableAttribute>();

        // Reads the attribute by reflection; renaming the table in code without the database would
        // break queries, and this catches it.
        Assert.That(result.Name, Is.EqualTo("IV_C1_ApprovalFlow"));
    }

    /// <summary>
    /// Garante que o Id é mapeado como chave primária de identidade (auto incremento).
    /// </summary>
    [Test]
    public void MapeamentoDeColuna_DeveMarcarIdComoChavePrimariaIdentity_QuandoLidoPorAtributo()
    {
        var result = typeof(ApprovalFlow).GetProperty(nameof(ApprovalFlow.Id))
            .GetCustomAttribute<ColumnAttribute>();

        // Id must be primary key and identity, so the database generates it on insert and a zero
        // Id on a new instance is expected.
        Assert.Multiple(() =>
        {
            Assert.That(result.IsPrimaryKey, Is.True);
            Assert.That(result.IsIdentity, Is.True);
        });
    }
}
