/*
 * NUnit tests for the validation rules and two properties of ContractDiscountLineBalance. Each
 * Validate test starts from the valid balance built by CriaSaldoValido and changes one or two
 * fields, so any exception comes from the rule those fields touch. The failing cases check only a
 * fragment of the exception message, not its exact type. The last two tests check that Id keeps
 * its assigned value and that setting BaseTypeEnum updates BaseTypeId.
 */
using ContractOne.Domain.Contracts.ContractLineBalances;

namespace ContractOne.Tests.Domain.Contracts.ContractLineBalances
{
    [TestFixture]
    public class ContractDiscountLineBalanceTests
    {
        private static ContractDiscountLineBalance CriaSaldoValido()
        {
            return new ContractDiscountLineBalance
            {
                ContractDiscountLineId = 1,
                BaseTypeEnum = BalanceLineTypeEnum.Contract,
                BaseId = 5,
                AmountIn = 10m
            };
        }

        [Test]
        public void Validate_NaoDeveLancarExcecao_QuandoSaldoForValido()
        {
            var saldo = CriaSaldoValido();

            Assert.DoesNotThrow(() => saldo.Validate());
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoNaoHouverLinhaDoDescontoEOrigemNaoForMedicao()
        {
            var saldo = CriaSaldoValido();
            saldo.ContractDiscountLineId = 0;

            // Assert.Catch also accepts subclasses of Exception, so only the message text "linha
            // do desconto" ties this to the discount-line rule.
            var ex = Assert.Catch<Exception>(() => saldo.Validate());

            Assert.That(ex.Message, Does.Contain("linha do desconto"));
        }

        [Test]
        public void Validate_NaoDeveLancarExcecao_QuandoNaoHouverLinhaDoDescontoMasOrigemForMedicao()
        {
            var saldo = CriaSaldoValido();
            saldo.ContractDiscountLineId = 0;
            // Switching the origin to Measurement is the only edit here, so the missing discount
            // line must be allowed for that origin alone.
            saldo.BaseTypeEnum = BalanceLineTypeEnum.Measurement;

            Assert.DoesNotThrow(() => saldo.Validate());
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoOrigemNaoForDefinida()
        {
            var saldo = CriaSaldoValido();
            saldo.BaseTypeEnum = BalanceLineTypeEnum.None;

            var ex = Assert.Catch<Exception>(() => saldo.Validate());

            Assert.That(ex.Message, Does.Contain("origem"));
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoCodigoDaOrigemNaoForInformado()
        {
            var saldo = CriaSaldoValido();
            saldo.BaseId = 0;

            var ex = Assert.Catch<Exception>(() => saldo.Validate());

            Assert.That(ex.Message, Does.Contain("código da origem"));
        }

        [Test]
        public void Validate_DeveLancarExcecao_QuandoNaoHouverEntradaNemSaidaComLinhaDoDescontoInformada()
        {
            var saldo = CriaSaldoValido();
            saldo.AmountIn = 0m;
            // The discount line id is still 1 from the builder, so this case fails on the zero
            // amounts and not on the discount-line rule.
            saldo.AmountOut = 0m;

            var ex = Assert.Catch<Exception>(() => saldo.Validate());

            Assert.That(ex.Message, Does.Contain("entrada ou saída"));
        }

        [Test]
        public void Id_DeveManterOValorAtribuido_QuandoForDefinido()
        {
            var saldo = new ContractDiscountLineBalance { Id = 42 };

            Assert.That(saldo.Id, Is.EqualTo(42));
        }

        [Test]
        public void BaseTypeEnum_DeveRefletirNoBaseTypeId_QuandoOrigemForAtribuida()
        {
            var saldo = new ContractDiscountLineBalance();

            saldo.BaseTypeEnum = BalanceLineTypeEnum.Billing;

            // Expects BaseTypeId to hold the enum's integer value, so the cast here must match how
            // the entity stores it.
            Assert.That(saldo.BaseTypeId, Is.EqualTo((int)BalanceLineTypeEnum.Billing));
        }
    }
}
