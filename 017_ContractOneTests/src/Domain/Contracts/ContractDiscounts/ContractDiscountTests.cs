/*
 * NUnit tests that pin down the behaviour of the contract discount entity: its validation rules,
 * the value checks against the document total, the total and balance calculations, the type
 * predicates and its LinqToDB mapping. Most tests build a discount through the shared helper
 * CriaContractDiscount, change one argument from a valid baseline, then call a single method and
 * assert the outcome. Tests that check an error message compare it with the same Portuguese text
 * passed through i18n(), so they follow the active localization rather than a raw string. The last
 * five tests only read attributes through reflection and never open a database connection.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts;
using ContractOne.Tests.Domain.Contracts.Helpers;
using LinqToDB.Mapping;
using NUnit.Framework;
using System;
using System.Reflection;
using System.Linq;

namespace ContractOne.Tests.Domain.Contracts.ContractDiscounts
{
    [TestFixture]
    public class ContractDiscountTests
    {
        [Test]
        public void Validate_NaoDeveLancarExcecao_QuandoDescontoForValido()
        {
            // Valid baseline reused by the other tests: contract 1, group 1, a non-empty
            // description, type Value, discount 10 against a document total of 100, and 0 as the
            // last argument.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value,
                10m, 100m, 0);

            Assert.DoesNotThrow(() => desconto.Validate());
        }

        [Test]
        public void Validate_DeveLancarArgumentException_QuandoContratoNaoEstiverDefinido()
        {
            // Only the second argument changes to 0 here, and Assert.Throws demands exactly
            // ArgumentException, so a subclass or a different exception type would fail the test,
            // unlike the Assert.Catch checks further down.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 0, 1, "Desconto Teste", TypeValueEnum.Value,
                10m, 100m, 0);

            Assert.Throws<ArgumentException>(() => desconto.Validate());
        }

        [Test]
        public void Validate_DeveLancarArgumentException_QuandoDescricaoEstiverVazia()
        {
            // An empty description must be rejected with exactly ArgumentException, the same
            // exception type as a missing contract.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, string.Empty, TypeValueEnum.Value,
                10m, 100m, 0);

            Assert.Throws<ArgumentException>(() => desconto.Validate());
        }

        [Test]
        public void Validate_DeveLancarArgumentException_QuandoTipoDoValorNaoEstiverDefinido()
        {
            // TypeValueEnum.None fails Validate, although GetDiscTotal still accepts it and keeps
            // the stored total (see the test near the end of the calculation group).
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.None,
                10m, 100m, 0);

            Assert.Throws<ArgumentException>(() => desconto.Validate());
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoParcelaForInformadaSemDataDeVencimento()
        {
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value,
                10m, 100m, 3);
            // DateTime.MinValue counts as a missing due date when there are installments.
            desconto.DueDate = DateTime.MinValue;

            // Assert.Catch accepts any exception type, so only the localized message pins down
            // which rule fired.
            var ex = Assert.Catch<Exception>(() => desconto.Validate());

            Assert.That(ex.Message, Is.EqualTo("Data de vencimento é obrigatório por se tratar de uma parcela de desconto.".i18n()));
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoTipoPercentualInformarParcela()
        {
            // A Percentage discount with 3 as the last argument is rejected even though 10 is a
            // valid percentage, so the installment rule is checked independently of the value
            // range.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Percentage,
                10m, 100m, 3);

            var ex = Assert.Catch<Exception>(() => desconto.Validate());

            Assert.That(ex.Message, Is.EqualTo("Este tipo de desconto não permite informar parcelas.".i18n()));
        }

        [Test]
        public void Validate_NaoDeveLancarExcecao_QuandoTipoValorInformarParcelaComVencimento()
        {
            // DueDate is left as the helper set it, unlike the two tests that force it to MinValue
            // or null, so this passing result depends on the helper supplying a usable due date
            // when installments are given.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value,
                10m, 100m, 3);

            Assert.DoesNotThrow(() => desconto.Validate());
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoParcelaForInformadaComVencimentoNulo()
        {
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value,
                10m, 100m, 3);
            // A null due date with installments is as missing as DateTime.MinValue.
            desconto.DueDate = null;

            var ex = Assert.Catch<Exception>(() => desconto.Validate());

            Assert.That(ex.Message, Is.EqualTo("Data de vencimento é obrigatório por se tratar de uma parcela de desconto.".i18n()));
        }

        [Test]
        public void CheckDiscValue_DeveLancarExcecao_QuandoValorForMenorOuIgualAZero()
        {
            // Zero is the boundary case: the expected rule is that the discount value must be
            // strictly greater than zero.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value,
                0m, 100m, 0);

            Assert.Catch<Exception>(() => desconto.CheckDiscValue());
        }

        [Test]
        public void CheckDiscValue_DeveLancarExcecao_QuandoPercentualForMaiorQueCem()
        {
            // 101 is one above the percentage ceiling; CheckDiscValue must reject any percentage
            // greater than 100.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Percentage,
                101m, 100m, 0);

            Assert.Catch<Exception>(() => desconto.CheckDiscValue());
        }

        [Test]
        public void CheckDiscValue_NaoDeveLancarExcecao_QuandoPercentualForValido()
        {
            // 50 lies inside the accepted percentage range, so CheckDiscValue returns without
            // throwing.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Percentage,
                50m, 100m, 0);

            Assert.DoesNotThrow(() => desconto.CheckDiscValue());
        }

        [Test]
        public void CheckDiscValue_DeveLancarExcecao_QuandoDescontoDoTipoValorForMaiorQueOTotalDoContrato()
        {
            // A Value discount of 150 against a document total of 100 exceeds the total, and the
            // message identifies that specific check.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value,
                150m, 100m, 0);

            var ex = Assert.Catch<Exception>(() => desconto.CheckDiscValue());

            Assert.That(ex.Message, Is.EqualTo("Total do desconto não pode ser maior que o total do contrato".i18n()));
        }

        [Test]
        public void CheckIfDiscountGroupIsEmpty_DeveLancarArgumentException_QuandoGrupoNaoForInformado()
        {
            // The group check is a separate method from Validate; here the third argument is 0 and
            // exactly ArgumentException is expected.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 0, "Desconto Teste", TypeValueEnum.Value,
                10m, 100m, 0);

            Assert.Throws<ArgumentException>(() => desconto.CheckIfDiscountGroupIsEmpty());
        }

        [Test]
        public void CheckIfDiscountGroupIsEmpty_NaoDeveLancarExcecao_QuandoGrupoForInformado()
        {
            // Any non-zero group id, here 5, is enough to pass the group check.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 5, "Desconto Teste", TypeValueEnum.Value,
                10m, 100m, 0);

            Assert.DoesNotThrow(() => desconto.CheckIfDiscountGroupIsEmpty());
        }

        [Test]
        public void GetDiscTotal_DeveCalcularPercentualSobreOTotalDoDocumento_QuandoTipoForPercentual()
        {
            // Percentage type: the total is DiscValue percent of DocTotal, so 10 percent of 200
            // gives 20.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Percentage,
                10m, 200m, 0);

            var resultado = desconto.GetDiscTotal();

            Assert.That(resultado, Is.EqualTo(20m));
        }

        [Test]
        public void GetDiscTotal_DeveRetornarOProprioValor_QuandoTipoForValor()
        {
            // Value type: the discount value is returned as is, 35, and the document total of 200
            // plays no part.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value,
                35m, 200m, 0);

            var resultado = desconto.GetDiscTotal();

            Assert.That(resultado, Is.EqualTo(35m));
        }

        [Test]
        public void GetDiscTotal_DeveManterOTotalOriginal_QuandoTipoNaoForDefinido()
        {
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.None,
                10m, 100m, 0);
            // DiscTotal is preset to 7 so the result proves that GetDiscTotal leaves the stored
            // total untouched when the type is None, instead of computing 10 or 10 percent of 100.
            desconto.DiscTotal = 7m;

            var resultado = desconto.GetDiscTotal();

            Assert.That(resultado, Is.EqualTo(7m));
        }

        [Test]
        public void RefreshDiscBalance_DeveUsarOValorDoDesconto_QuandoNaoHouverParcela()
        {
            // With 0 as the last argument the balance equals the discount value alone, 25.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value,
                25m, 100m, 0);

            desconto.RefreshDiscBalance();

            Assert.That(desconto.DiscBalance, Is.EqualTo(25m));
        }

        [Test]
        public void RefreshDiscBalance_DeveMultiplicarPelaQuantidadeDeParcelas_QuandoHouverParcela()
        {
            // With 4 as the last argument the balance becomes the value times that count: 25 × 4 =
            // 100.
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value,
                25m, 100m, 4);

            desconto.RefreshDiscBalance();

            Assert.That(desconto.DiscBalance, Is.EqualTo(100m));
        }

        /// <summary>
        /// Only a strictly positive balance counts: 10 gives true, while 0 and -1 both give false.
        /// </summary>
        [TestCase(10, true)]
        [TestCase(0, false)]
        [TestCase(-1, false)]
        public void HasDiscountBalance_DeveIndicarSeExisteSaldo_QuandoSaldoForAvaliado(decimal saldo, bool esperado)
        {
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", TypeValueEnum.Value,
                10m, 100m, 0);
            // The balance is written directly, bypassing RefreshDiscBalance, so only the
            // comparison inside HasDiscountBalance is exercised.
            desconto.DiscBalance = saldo;

            var resultado = desconto.HasDiscountBalance();

            Assert.That(resultado, Is.EqualTo(esperado));
        }

        /// <summary>
        /// Each row expects exactly one of the three predicates to be true, matching the enum value
        /// passed in.
        /// </summary>
        [TestCase(TypeValueEnum.None, true, false, false)]
        [TestCase(TypeValueEnum.Percentage, false, true, false)]
        [TestCase(TypeValueEnum.Value, false, false, true)]
        public void IsType_DeveIdentificarOTipoDoValor_QuandoTipoForDefinido(TypeValueEnum tipo, bool esperadoNone,
            bool esperadoPercentual, bool esperadoValor)
        {
            var desconto = ContractProcessHelper.CriaContractDiscount(1, 1, 1, "Desconto Teste", tipo,
                10m, 100m, 0);

            Assert.Multiple(() =>
            {
                Assert.That(desconto.IsTypeNone(), Is.EqualTo(esperadoNone));
                Assert.That(desconto.IsTypePercentage(), Is.EqualTo(esperadoPercentual));
                Assert.That(desconto.IsTypeValue(), Is.EqualTo(esperadoValor));
            });
        }

        [Test]
        public void ContractDiscount_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
        {
            // Kept in a variable so the assertion compares against the same value that was
            // assigned.
            var vencimento = new DateTime(2026, 6, 30);

            // global:: starts the lookup at the root namespace, so the path cannot bind to the
            // test namespace, which ends in the same Domain.Contracts.ContractDiscounts segments.
            var sut = new global::ContractOne.Domain.Contracts.ContractDiscounts.ContractDiscount
            {
                // Every property gets a distinct value so that a property reading or writing the
                // wrong backing field would show up as a mismatch.
                Id = 1,
                ContractId = 2,
                DiscountGroupId = 3,
                Description = "Desconto comercial",
                TypeValueId = (int)TypeValueEnum.Percentage,
                DiscValue = 15m,
                DiscTotal = 150m,
                NotDeduce = true,
                DocTotal = 1000m,
                DiscBalance = 45m,
                InstallmentId = 4,
                DueDate = vencimento,
                Manual = true
            };

            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.EqualTo(1));
                Assert.That(sut.ContractId, Is.EqualTo(2));
                Assert.That(sut.DiscountGroupId, Is.EqualTo(3));
                Assert.That(sut.Description, Is.EqualTo("Desconto comercial"));
                Assert.That(sut.TypeValueId, Is.EqualTo((int)TypeValueEnum.Percentage));
                Assert.That(sut.DiscValue, Is.EqualTo(15m));
                Assert.That(sut.DiscTotal, Is.EqualTo(150m));
                Assert.That(sut.NotDeduce, Is.True);
                Assert.That(sut.DocTotal, Is.EqualTo(1000m));
                Assert.That(sut.DiscBalance, Is.EqualTo(45m));
                Assert.That(sut.InstallmentId, Is.EqualTo(4));
                Assert.That(sut.DueDate, Is.EqualTo(vencimento));
                Assert.That(sut.Manual, Is.True);
            });
        }

        [Test]
        public void ContractDiscount_DeveIniciarComValoresPadrao_QuandoForInstanciado()
        {
            var sut = new global::ContractOne.Domain.Contracts.ContractDiscounts.ContractDiscount();

            Assert.Multiple(() =>
            {
                // A fresh instance holds plain CLR defaults: zeros, false, null for the reference
                // and nullable members, and TypeValueEnum reads None while TypeValueId is 0.
                Assert.That(sut.Id, Is.Zero);
                Assert.That(sut.ContractId, Is.Zero);
                Assert.That(sut.DiscountGroupId, Is.Zero);
                Assert.That(sut.Description, Is.Null);
                Assert.That(sut.TypeValueId, Is.Zero);
                Assert.That(sut.DiscValue, Is.Zero);
                Assert.That(sut.DiscTotal, Is.Zero);
                Assert.That(sut.NotDeduce, Is.False);
                Assert.That(sut.DocTotal, Is.Zero);
                Assert.That(sut.DiscBalance, Is.Zero);
                Assert.That(sut.InstallmentId, Is.Zero);
                Assert.That(sut.DueDate, Is.Null);
                Assert.That(sut.Manual, Is.False);
                Assert.That(sut.TypeValueEnum, Is.EqualTo(TypeValueEnum.None));
            });
        }

        [Test]
        public void TypeValueEnum_DeveRefletirNoIdDoTipo_QuandoOEnumForAtribuido()
        {
            var sut = new global::ContractOne.Domain.Contracts.ContractDiscounts.ContractDiscount();

            // Assigning the enum must write through to TypeValueId, because only the id is
            // persisted, as the NotColumn test below checks.
            sut.TypeValueEnum = TypeValueEnum.Value;

            Assert.Multiple(() =>
            {
                Assert.That(sut.TypeValueId, Is.EqualTo((int)TypeValueEnum.Value));
                Assert.That(sut.TypeValueEnum, Is.EqualTo(TypeValueEnum.Value));
            });
        }

        [Test]
        public void Table_DeveApontarParaTabelaDeDescontoDoContrato_QuandoOMapeamentoForInspecionado()
        {
            var tipo = typeof(global::ContractOne.Domain.Contracts.ContractDiscounts.ContractDiscount);

            // Reads the LinqToDB TableAttribute, which fixes the table the entity maps to.
            var result = tipo.GetCustomAttribute<TableAttribute>();

            Assert.Multiple(() =>
            {
                Assert.That(result, Is.Not.Null);
                Assert.That(result!.Name, Is.EqualTo(NomeDaTabela));
            });
        }

        [Test]
        public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
        {
            var propriedade = typeof(global::ContractOne.Domain.Contracts.ContractDiscounts.ContractDiscount)
                .GetProperty(nameof(global::ContractOne.Domain.Contracts.ContractDiscounts.ContractDiscount.Id));

            // The null-forgiving operator assumes the property still exists; if Id were renamed,
            // GetProperty would return null and the test would fail with a NullReferenceException
            // rather than an assertion.
            var result = propriedade!.GetCustomAttribute<ColumnAttribute>();

            Assert.Multiple(() =>
            {
                Assert.That(result, Is.Not.Null);
                Assert.That(result!.IsPrimaryKey, Is.True);
                Assert.That(result.IsIdentity, Is.True);
            });
        }

        [Test]
        public void TypeValueEnum_NaoDeveSerPersistida_QuandoOMapeamentoForInspecionado()
        {
            var sut = typeof(global::ContractOne.Domain.Contracts.ContractDiscounts.ContractDiscount)
                .GetProperty(nameof(global::ContractOne.Domain.Contracts.ContractDiscounts.ContractDiscount.TypeValueEnum));

            var result = sut!.GetCustomAttribute<NotColumnAttribute>();

            Assert.Multiple(() =>
            {
                Assert.That(result, Is.Not.Null);
                // In LinqToDB, NotColumnAttribute derives from ColumnAttribute, so asking for
                // ColumnAttribute returns the NotColumn instance; GetCustomAttribute also throws
                // AmbiguousMatchException if the property carried a second ColumnAttribute.
                Assert.That(sut.GetCustomAttribute<ColumnAttribute>(), Is.InstanceOf<NotColumnAttribute>());
            });
        }

        [Test]
        public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas()
        {
            var propriedades = typeof(global::ContractOne.Domain.Contracts.ContractDiscounts.ContractDiscount)
                .GetProperties();

            // Properties without a ColumnAttribute yield null through ?., and comparing with true
            // turns that into false, so they drop out of the key list.
            var result = propriedades
                .Where(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>()?.IsPrimaryKey == true)
                .Select(propriedade => propriedade.Name)
                .ToArray();

            // Array equality is element by element, so the test fails if any other property is
            // also marked as primary key or if Id loses the flag.
            Assert.That(result, Is.EqualTo(new[] { nameof(global::ContractOne.Domain.Contracts.ContractDiscounts.ContractDiscount.Id) }));
        }

        /// <summary>
        /// Expected table name for the mapping; renaming the table in the TableAttribute requires
        /// changing this constant as well.
        /// </summary>
        private const string NomeDaTabela = "IV_C1_ContractDiscount";
    }
}
