/*
 * Checks ApprovalSubstitute as a plain data holder and its LinqToDB mapping: the defaults with
 * nothing assigned, a round trip of every property, and the Table and Column attributes read by
 * reflection.
 */
namespace ContractOne.Tests.Domain.Approvals
{
    using ContractOne.Domain.Approvals;
    using LinqToDB.Mapping;
    using System;
    using System.Reflection;

    [TestFixture]
    public class ApprovalSubstituteTests
    {
        [Test]
        public void Construtor_DeveManterValoresPadrao_QuandoNaoInicializado()
        {
            // No constructor logic is expected: the int Id is 0, the strings are null, Active is
            // false and every DateTime holds its default, DateTime.MinValue.
            var sut = new ApprovalSubstitute();

            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.Zero);
                Assert.That(sut.UserApprovalCode, Is.Null);
                Assert.That(sut.UserApprovalName, Is.Null);
                Assert.That(sut.UserSubstituteCode, Is.Null);
                Assert.That(sut.UserSubstituteName, Is.Null);
                Assert.That(sut.DateStart, Is.EqualTo(default(DateTime)));
                Assert.That(sut.DateEnd, Is.EqualTo(default(DateTime)));
                Assert.That(sut.Active, Is.False);
                Assert.That(sut.CreateDate, Is.EqualTo(default(DateTime)));
                Assert.That(sut.UpdateDate, Is.EqualTo(default(DateTime)));
                Assert.That(sut.UserName, Is.Null);
            });
        }

        [Test]
        public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
        {
            // Start, end, creation and update dates all differ, so a property wired to the wrong
            // field fails its match.
            var inicio = new DateTime(2026, 10, 1);
            var fim = new DateTime(2026, 10, 31);
            var criacao = new DateTime(2026, 9, 30);
            var atualizacao = new DateTime(2026, 10, 2);
            var sut = new ApprovalSubstitute
            {
                Id = 1,
                UserApprovalCode = "A1",
                UserApprovalName = "Aprovador",
                UserSubstituteCode = "S1",
                UserSubstituteName = "Substituto",
                DateStart = inicio,
                DateEnd = fim,
                Active = true,
                CreateDate = criacao,
                UpdateDate = atualizacao,
                UserName = "manager"
            };

            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.EqualTo(1));
                Assert.That(sut.UserApprovalCode, Is.EqualTo("A1"));
                Assert.That(sut.UserApprovalName, Is.EqualTo("Aprovador"));
                Assert.That(sut.UserSubstituteCode, Is.EqualTo("S1"));
                Assert.That(sut.UserSubstituteName, Is.EqualTo("Substituto"));
                Assert.That(sut.DateStart, Is.EqualTo(inicio));
                Assert.That(sut.DateEnd, Is.EqualTo(fim));
                Assert.That(sut.Active, Is.True);
                Assert.That(sut.CreateDate, Is.EqualTo(criacao));
                Assert.That(sut.UpdateDate, Is.EqualTo(atualizacao));
                Assert.That(sut.UserName, Is.EqualTo("manager"));
            });
        }

        [Test]
        public void MapeamentoDeTabela_DeveApontarParaTabelaDeSubstitutos_QuandoLidoPorAtributo()
        {
            // GetCustomAttribute returns null when the class has no TableAttribute. A missing
            // mapping then fails the test with a NullReferenceException rather than an assertion
            // message.
            TableAttribute result =
                typeof(ApprovalSubstitute).GetCustomAttribute<TableAttribute>();

            // The name is compared exactly, so any change of case or prefix breaks this test.
            Assert.That(result.Name, Is.EqualTo("IV_C1_ApprovalSubstitute"));
        }

        [Test]
        public void MapeamentoDeColuna_DeveMarcarIdComoChavePrimariaIdentity_QuandoLidoPorAtributo()
        {
            // Looking up the property by nameof keeps the test in step with a rename of Id. The
            // ColumnAttribute must carry both IsPrimaryKey and IsIdentity, so the key is treated
            // as an identity column generated by the database.
            ColumnAttribute result =
                typeof(ApprovalSubstitute)
                    .GetProperty(nameof(ApprovalSubstitute.Id))
                    .GetCustomAttribute<ColumnAttribute>();

            Assert.Multiple(() =>
            {
                Assert.That(result.IsPrimaryKey, Is.True);
                Assert.That(result.IsIdentity, Is.True);
            });
        }
    }
}
