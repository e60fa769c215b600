/*
 * Checks that ClassificationFilter.GetById(n) builds a predicate expression that is true exactly
 * for a Classification whose Id equals n. Two tests compile the expression and call it on a single
 * object. The other two pass it uncompiled to Queryable.Where over an in-memory collection, the
 * same form a LINQ query provider receives.
 */
using System.Linq;
using ContractOne.Domain.Contracts.Classifications;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.Classifications
{
    [TestFixture]
    public class ClassificationFilterTests
    {
        [Test]
        public void GetById_DeveRetornarTrue_QuandoIdDaClassificacaoCoincidirComFiltro()
        {
            // Arrange
            var classificacao = new Classification { Id = 5 };
            // Compile turns the expression tree into a delegate so it can be called directly on
            // one object; with Id 5 and filter 5 the result must be true.
            var func = ClassificationFilter.GetById(5).Compile();

            // Act
            var result = func(classificacao);

            // Assert
            Assert.That(result, Is.True);
        }

        [Test]
        public void GetById_DeveRetornarFalse_QuandoIdDaClassificacaoNaoCoincidirComFiltro()
        {
            // Arrange
            var classificacao = new Classification { Id = 6 };
            // Only the Id differs from the previous test (6 against filter 5), so a false result
            // can only come from the Id comparison.
            var func = ClassificationFilter.GetById(5).Compile();

            // Act
            var result = func(classificacao);

            // Assert
            Assert.That(result, Is.False);
        }

        [Test]
        public void GetById_DeveFiltrarApenasAClassificacaoCorrespondente_QuandoAplicadoAUmaColecao()
        {
            // Arrange
            var classificacoes = new[]
            {
                new Classification { Id = 1, Name = "A" },
                new Classification { Id = 2, Name = "B" },
                new Classification { Id = 3, Name = "C" }
            }.AsQueryable();

            // The expression is used without Compile, so this checks that Queryable.Where accepts
            // the tree GetById returns.
            var filter = ClassificationFilter.GetById(2);

            // Act
            var result = classificacoes.Where(filter).ToList();

            // Assert
            Assert.That(result, Has.Count.EqualTo(1));
            // Of Ids 1, 2 and 3, only Id 2 matches, so exactly one element remains and its Name
            // must be "B".
            Assert.That(result[0].Name, Is.EqualTo("B"));
        }

        [Test]
        public void GetById_DeveRetornarColecaoVazia_QuandoNenhumaClassificacaoPossuirOIdInformado()
        {
            // Arrange
            var classificacoes = new[]
            {
                new Classification { Id = 1 },
                new Classification { Id = 3 }
            }.AsQueryable();

            // Id 99 matches none of Ids 1 and 3, so Where yields an empty list rather than null or
            // an exception.
            var filter = ClassificationFilter.GetById(99);

            // Act
            var result = classificacoes.Where(filter).ToList();

            // Assert
            Assert.That(result, Is.Empty);
        }
    }
}
